/*
 * DMSystem.DoWork builds one level. It resets per-level state, lets SpecialSceneManager choose a
 * special scene, loads the mode's monster distribution and spawns monsters, then, outside boss
 * battles, places elements, interactives, props, NPCs and conquer content. Static fields pass
 * results between steps: genKeys grows inside GenerateElements and is used up by GenerateKey at
 * its end, after monsters exist. godPreAppearedFloor is never reset here, so god spacing carries
 * across levels.
 */
using UnityEngine;
using System.Collections.Generic;


public class DMSystem
{
    /// <summary>
    /// Collects generation notes; DoWork clears it at the start of each level.
    /// </summary>
    public static string debugStr = "Just Right \n";

    public static MaskGrid furnaceMask;
    public static MaskGrid businessmanMask;
    public static MaskGrid templeMask;
    public static MaskGrid palaceMask;
    public static MaskGrid randomItemMask;

    /// <summary>
    /// Number of keys to hand out this level. It is reset in DoWork and raised once for each lock
    /// reason.
    /// </summary>
    public static int genKeys = 0;
    public static int godAppearInterval = 5;
    public static int godPreAppearedFloor = 0;

    protected static DecideLevel actorRL;
    protected static DecideLevel sceneDL;
	
    protected static float translateVal;

    protected static int heroDmp;
    protected static int sceneDmp;

    protected static float keyProb;

    protected static void GenerateElements()
    {
        // A locked sub-scene needs a key only when no special scene is active and
        // SubSceneManager.PreGenerate reports true.
        if (SpecialSceneManager.curSpecialScene == null && SubSceneManager.PreGenerate()) {
            GameData.isSubSceneLocked = true;
            genKeys++;
        }
		
        keyProb = GameData.sceneAttr.keyProb;	

        // A passing keyProb roll adds a second key source and locks the exit portal if one exists;
        // with both a locked sub-scene and a passing roll, genKeys ends at 2.
        if (CommonUtils.CheckRate(keyProb)) {
            genKeys++;
            if (GameData.exitPortal != null) {
                GameData.exitPortal.isLocked = true;
            }
        }

        GameMacro.manaDropRate = GameData.sceneAttr.manaDropProb;

        //hint
        GameData.hint = HintAttribute.GetByLevel(GameData.GetCurrentLevel());
        if (GameData.hint != null) {
            ElementsFactory.GenerateHint();
        }

        // Random event
        if (GameData.gameMode == GameMode.eNormal) {
            ElementsFactory.GenerateRandomEvent(false);
        }

        // God
        ElementsFactory.GenerateGod(GameData.sceneAttr.godProb, false);

        // Must run last, after both increments above and after monsters were spawned in DoWork,
        // since keys go to entries of GameData.monsterList.
        ElementsFactory.GenerateKey();
    }

    public static void InteractivePreGenerate()
    {
        // The pool is initialized before the free cells are fed to it.
        InteractivePool.InitInteractivePool();

        List<Vector2> gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        foreach (Vector2 gridPos in gridList) {
            InteractivePool.PreGenerate(gridPos);
        }
    }

    public static void PropPreGenerate()
    {
        List<Vector2> gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        foreach (Vector2 gridPos in gridList) {
            MaskGrid maskGrid = GridWork.FindMaskGrid(gridPos);
            PropPool.CheckProp(maskGrid, false);
        }
    }
	
    public static void DoWork()
    {
        if (GameData.sceneAttr == null) {
            return;
        }

        debugStr = string.Empty;

        PropPool.Reset();
        // Per-level state is cleared before the special scene is chosen, because that choice and
        // the later steps read these values.
        genKeys = 0;
        SpecialSceneManager.curSpecialScene = null;

        if (!GameData.isBossBattle) {
            Debug.Log("special level =>" + GameData.GetCurrentLevel());
            SpecialSceneManager.PreGenerate(false);

            // In Downthrow with no special scene, a DisappearinglScene with 99999 rounds and no
            // mana cost is set up with the hero as both owner and target.
            if (SpecialSceneManager.curSpecialScene == null && GameData.gameMode == GameMode.eDownthrow)  {
                SkillBaseAttribute attr = new SkillBaseAttribute();
                attr.round = 99999;
                attr.mpCost = 0;
				
                DisappearinglScene scene = new DisappearinglScene();
                scene.SetSkillAttr(attr);
                scene.SetOwner(Hero.GetCurHero());
                scene.SetTarget(Hero.GetCurHero());
            }
        }
			

        // Monsters
        if (SpecialSceneManager.curSpecialScene == null || !SpecialSceneManager.IsMonsterRoom()) {
            int index = 0;
            switch (GameData.gameMode) {
            case GameMode.eNormal:
                MonsterDistributionNormalAttribute.GetByLevel(GameData.GetCurrentLevel());	
                break;
            case GameMode.eInfinite:
                // Floors above 48 use a random table from 1 to 48 (the upper bound is exclusive);
                // floor 60, for example, may use table 17, while floor 30 uses table 30.
                index = GameData.GetCurrentLevel() > 48 ? Random.Range(1, 49) : GameData.GetCurrentLevel();
                MonsterDistributionInfiniteAttribute.GetByLevel(index);	
                break;
            case GameMode.eDownthrow:
                index = GameData.GetCurrentLevel() > 48 ? Random.Range(1, 49) : GameData.GetCurrentLevel();
                MonsterDistributionDownthrowAttribute.GetByLevel(index);	
                break;
            }
            MonsterFactory.GenerateMonsters();
        }
        else {
            MonsterFactory.GenerateSpecialSceneMonster();
        }

        // Counted after spawning, so it reflects the monsters just generated.
        GameData.curLvlMonsterCount = GameData.monsterList.Count;

        // Others
        if (!GameData.isBossBattle) {
            GenerateElements();
            InteractivePreGenerate();
            PropPreGenerate();

            NpcManager.PreGenerate();
            ConquerManager.PreGenerate();
        }
    }
}
