/*
 * Decides, before a level is built, whether it becomes a special scene, and applies that scene's
 * content. PreGenerate finds the distribution entry for the current level and game mode. It then
 * either restores the scene type saved in a continued game or rolls the entry's appearance rate
 * and picks a scene at random. CheckAndGenerate runs GenerateWork, which places traps or
 * auxiliaries on free grids, swaps the level's monster set or builds a scene skill. It then marks
 * the distribution as used so it appears only once until UninitPreMap resets it. curSpecialScene
 * holds the chosen scene between these calls and is null when none applies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.SceneManagement;
using Newtonsoft.Json.Linq;

//special scene manager
class SpecialSceneManager
{
    /// <summary>
    /// Distribution id mapped to whether it has already produced a main special scene in this run.
    /// </summary>
    public static Dictionary<int, bool> preAppearMap;
    public static SpecialSceneAttribute curSpecialScene = null;
    /// <summary>
    /// Game mode the map was built for; a different mode rebuilds the map.
    /// </summary>
    public static GameMode preGameMode;
    protected static bool isContinueChecked;//continued game checked once

    //初始化
    public static void InitPreMap()
	{
		// Rebuilt only on first use or after a mode change, so used flags persist across levels of
		// one mode; a mode with no case gives an empty map.
		if(preAppearMap == null || GameData.gameMode != preGameMode) //first time || different mode
		{
			preAppearMap = new Dictionary<int, bool>();
            if (GameData.gameMode != preGameMode)
            {
                Debug.Log("change game mode");
            }
            List<int> idList = null;
            switch(GameData.gameMode)
            {
                case GameMode.eNormal:
                    idList = SpecialSceneDistributionNormalAttribute.GetAllId();
                    break;
                case GameMode.eInfinite:
                    idList = SpecialSceneDistributionInfiniteAttribute.GetAllId();
                    break;
                case GameMode.eDownthrow:
                    idList = SpecialSceneDistributionDownthrowAttribute.GetAllId();
                    break;
            }

			if(idList != null)
			{
				foreach(int id in idList)
				{
					preAppearMap.Add (id, false);
				}
			}
			preGameMode = GameData.gameMode;
		}
	}

	public static void UninitPreMap()
	{
		if(preAppearMap != null)
		{
			// Iterates a copy of the keys, so the flags can be reset without changing the
			// collection being enumerated.
			List<int> keyList = new List<int>(preAppearMap.Keys);
			foreach(int key in keyList)
			{
				preAppearMap[key] = false;
			}
		}
		// Clearing this lets the next continued game read the save stash again.
		isContinueChecked = false;
	}

    //prepare special scene
    public static bool PreGenerate(bool isSubScene=false)
	{
        //apply first
        curSpecialScene = null;
		// curSpecialScene is cleared first, so a level without a special scene starts from null.
		InitPreMap();

		SpecialSceneDistributionAttribute att = null;
		int floor = 0;
        switch(GameData.gameMode)
        {
            case GameMode.eNormal:
                att = SpecialSceneDistributionNormalAttribute.GetByFloor(GameData.GetCurrentLevel ());
                break;
            case GameMode.eInfinite:
                // Infinite and downthrow modes clamp the level at 44 for the lookup, so level 60
                // uses floor 44's entry; normal mode uses the level as is.
                floor = (GameData.GetCurrentLevel() > 44) ? 44 : GameData.GetCurrentLevel();
                att = SpecialSceneDistributionInfiniteAttribute.GetByFloor(floor);
                break;
            case GameMode.eDownthrow:
                floor = (GameData.GetCurrentLevel() > 44) ? 44 : GameData.GetCurrentLevel();
                att = SpecialSceneDistributionDownthrowAttribute.GetByFloor(floor);
                break;
        }

		if(att != null)
        {
            if (!isContinueChecked && !GameData.isNewGame)//continue, before load, once
            {
                Debug.Log("Continue => special scene!!!!");
                // The save is checked only once per run; later levels of a continued game take the
                // random path.
                isContinueChecked = true;
                GameStashInfo info = Singleton<GameSaveManager>.GetInstance().GetGameStash();
                if (info == null || info.curSpecialSceneType == SpecialSceneType.eNone)
                {
                    Debug.Log("Continue => special scene:Normal scene!");
                    return false;
                }
                // The saved type is replayed with isForce, so it is generated even if its
                // distribution is already marked.
                curSpecialScene = SpecialSceneAttribute.GetByType(info.curSpecialSceneType);
                if (curSpecialScene == null)
                {
                    return false;
                }
                Debug.Log("Continue => special scene:" + curSpecialScene.type);
                return CheckAndGenerate(att, isSubScene, true);
            }
            else//random
            {
                // The roll passes with the entry's appearRate, then one scene is picked uniformly
                // from its list: with four scenes, each has a one-in-four chance.
                if (CommonUtils.CheckRate(att.appearRate) && att.sceneList != null && att.sceneList.Count > 0)
                {
                    int index = UnityEngine.Random.Range(0, att.sceneList.Count);
                    curSpecialScene = att.sceneList[index];
                    return CheckAndGenerate(att, isSubScene);
                }
            }
		}
		return false;
	}

    //how many special scenes have been played, forbid repetition
	protected static bool CheckAndGenerate(SpecialSceneDistributionAttribute distribution, bool isSubScene, bool isForce = false)
	{
		// Without isForce, a distribution already marked as appeared yields no scene.
		if(isForce || !preAppearMap[distribution.id])
		{
            //success with this scene
			if(GenerateWork(isSubScene))
            {
				// A sub-scene is generated but not marked; it returns false while leaving
				// curSpecialScene set.
				if(!isSubScene)
				{
					preAppearMap[distribution.id] = true;

                    //test
                    DMSystem.debugStr += "Special Scene =>" + curSpecialScene.name + "\n";
                    return true;
                }
                else
				{
                    //test
                    DMSystem.debugStr += "Special Scene for Sub =>" + curSpecialScene.name + "\n";
                    return false;
                }
			}
		}
		// Every failed path ends here and forgets the chosen scene.
		curSpecialScene = null;
		return false;
	}

    //is monster room
    public static bool IsMonsterRoom()
    {
        if(curSpecialScene == null)
        {
            return false;
        }
        // These six are the types GenerateWork sends to GenerateMonsterRoom.
        if(curSpecialScene.type == SpecialSceneType.eWitch
            || curSpecialScene.type == SpecialSceneType.eOgre
            || curSpecialScene.type == SpecialSceneType.ePlagueCannianthus
            || curSpecialScene.type == SpecialSceneType.eSniper
            || curSpecialScene.type == SpecialSceneType.eSkeletonArcher
            || curSpecialScene.type == SpecialSceneType.eScaryPumpkin)
        {
            return true;
        }
        return false;
    }
    #region special scene work w/ data
    //取不到地块的直接不放场景
    protected static bool GenerateWork(bool isSubScene)
	{
        // Returns true for every type that has a case, whatever the helpers return; a type without
        // a case returns false, which makes CheckAndGenerate drop the scene.
        bool result = true;
		switch(curSpecialScene.type)
		{
            case SpecialSceneType.eAcid:
				GenerateAcid ();
				break;
            case SpecialSceneType.eDisappearing:
				GenerateDisappearing (isSubScene);
				break;
            case SpecialSceneType.eVenom:
				GenerateVenom ();
				break;
            case SpecialSceneType.eTomb:
				GenerateTomb ();
				break;
            case SpecialSceneType.eBomb:
				GenerateBomb ();
				break;
            case SpecialSceneType.eWitch:
                GenerateMonsterRoom(50);
                break;
            case SpecialSceneType.eOgre:
                GenerateMonsterRoom(12);
                break;
            case SpecialSceneType.eSniper:
                GenerateMonsterRoom(49);
                break;
            case SpecialSceneType.eScaryPumpkin:
                GenerateMonsterRoom(9);
                // Scary pumpkin combines its monster room with bomb traps.
                GenerateBomb();
                break;
            case SpecialSceneType.ePlagueCannianthus:
                GenerateMonsterRoom(45);
                break;
            case SpecialSceneType.eSkeletonArcher:
                GenerateMonsterRoom(47);
                break;
			default:
                result = false;
                break;
		}
        return result;
    }

	protected static bool GenerateTrapByType(TrapType type)
	{
		// Candidates are free grids usable by a single occupant; if there are none, no trap is
		// placed.
		List<Vector2> gridUsableList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsListValid<Vector2>(gridUsableList))
        {
            return false;
        }

		int index = 0;
		Vector2 pos = Vector2.zero;
		MaskGrid grid = null;
		// Places up to maxNum traps on distinct random grids, removing each used grid; with maxNum
		// 5 and three free grids, three traps are placed.
		for(int i = 0;i < curSpecialScene.maxNum && gridUsableList.Count > 0;i++)
		{
			index = UnityEngine.Random.Range(0,gridUsableList.Count);
			pos = gridUsableList[index];
			grid = GridWork.FindMaskGrid(pos);
            HelpBehavior.InitGridBind(grid, MaskGridBindType.eTrap, InteractivePool.GenerateTrap(pos, type, false));
			gridUsableList.RemoveAt(index);
		}
        return true;
	}

	protected static bool GenerateAuxiliaryByType(AuxiliaryType type)
    {
		List<Vector2> gridUsableList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsListValid<Vector2>(gridUsableList))
        {
            return false;
        }

		int index = 0;
		Vector2 pos = Vector2.zero;
		MaskGrid grid = null;
		for(int i = 0;i < curSpecialScene.maxNum && gridUsableList.Count > 0;i++)
		{
			index = UnityEngine.Random.Range(0,gridUsableList.Count);
			pos = gridUsableList[index];
			grid = GridWork.FindMaskGrid(pos);
            AuxiliaryBase ab = InteractivePool.GenerateAuxiliary(pos, type, false);
            // A grid leaves the list only when the auxiliary was created, so a failed spawn keeps
            // it eligible but still uses one of the maxNum tries.
            if (ab != null)
            {
                HelpBehavior.InitGridBind(grid, MaskGridBindType.eAuxiliary, ab.gameObject);
                gridUsableList.RemoveAt(index);
            }
		}
        return true;
	}

	protected static void GenerateEtch()
	{
		List<Vector2> gridUsableList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsListValid<Vector2>(gridUsableList))
        {
            return;
        }

		int index = 0;
		Vector2 pos = Vector2.zero;
		MaskGrid grid = null;
		// Places a single etch cleaner on one random free grid, alongside the acid traps.
		index = UnityEngine.Random.Range(0,gridUsableList.Count);
		pos = gridUsableList[index];
		grid = GridWork.FindMaskGrid(pos);
        AuxiliaryBase ab = InteractivePool.GenerateAuxiliary(pos,AuxiliaryType.eEtchCleaner,false);
        if (ab != null)
        {
            HelpBehavior.InitGridBind(grid, MaskGridBindType.eAuxiliary, ab.gameObject);
            gridUsableList.RemoveAt(index);
        }
		
	}

    //acid
	protected static void GenerateAcid()
	{
		GenerateTrapByType(TrapType.eAcidTrap);
		GenerateEtch();
	}

    //venom
	protected static void GenerateVenom()
	{
		GenerateTrapByType(TrapType.eVenomTrap);
	}

    //grave
	protected static void GenerateTomb()
    {
		GenerateAuxiliaryByType(AuxiliaryType.eTombstone);
	}

    //bomb
	protected static void GenerateBomb()
	{
		GenerateTrapByType(TrapType.eBombTrap);
	}

    //clear normal and start monsters
    protected static void GenerateMonsterRoom(int monsterId)
	{
		// Empties the level's monster set so only the given monster id remains; if the lookup
		// fails, the set stays empty.
		GameData.curLvlMonsterBaseMap.Clear();
		MonsterAttrClone monster = MonsterDatabase.GetMonsterById(monsterId, true);
		if(monster != null)
		{
			GameData.curLvlMonsterBaseMap.Add(monster.id, monster);
		}
	}

    //cloud
	protected static void GenerateDisappearing(bool isSubScene)
    {
		SkillBaseAttribute attr = new SkillBaseAttribute();
		// The skill lasts 99999 rounds at no MP cost and is owned by and aimed at the hero.
		attr.round = 99999;
		attr.mpCost = 0;
		DisappearingSpecialScene skill = new DisappearingSpecialScene ();
		skill.SetSkillAttr (attr);
		skill.SetOwner (Hero.GetCurHero());
		skill.SetTarget (Hero.GetCurHero());
		// Only a sub-scene keeps a reference to the skill, in SubScene.disappearingScene.
		if(isSubScene)
		{
			SubScene.disappearingScene = skill;
		}
	}
	#endregion
}
