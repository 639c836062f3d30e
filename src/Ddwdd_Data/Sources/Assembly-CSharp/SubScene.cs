/*
 * Builds and runs a sub scene. GenerateSubScene hides the main UI root and creates or reactivates
 * the sub scene. Its Start resets the grid data, builds the tile and mask grids around an entry
 * point, generates monsters and extras, and starts a completion coroutine. Update then rewards the
 * player once, after every generated monster is killed. Static counters and flags report
 * generation, clears and completion to other code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SubScene : SceneBase<SubScene>
{
    /// <summary>
    /// SubSceneManager raises generateCounts for each common entry it places, and CheckIsCleared
    /// raises clearCounts for each rewarded clear.
    /// </summary>
    public static int generateCounts = 0;
    public static int clearCounts = 0;
    public static bool isCompleted = false;

    /// <summary>
    /// Guard on this instance so the clear reward is given only once.
    /// </summary>
    protected bool isUpdated = false;
    public static DisappearingSpecialScene disappearingScene = null;

    protected override void InitGrids()
    {
        Vector2 entry = GenerateEntryPos();
        InitGridList(entry);

        GameObject maskRes = UnityEngine.Resources.Load(GameData.GetBattlePrefabPath("mask_new"), typeof(GameObject)) as GameObject;
        GameObject gridRes = UnityEngine.Resources.Load(GameData.GetBattlePrefabPath("grid"), typeof(GameObject)) as GameObject;
        GameObject parentObjGrid = this.battleLayer0.gameObject;
        GameObject parentObjMask = this.battleLayer1.gameObject;
        entryGrid = null;
        List<MaskGrid> maskList = new List<MaskGrid>();

        for (int i = 0; i < GameMacro.gridRows; i++)
        {
            // Each row covers the columns from its start number up to, but not including, its end
            // number.
            int endNum = GameData.GetColumnEndNumByRow(i);
            int startNum = GameData.GetColumnStartNumByRow(i);
            for (int j = startNum; j < endNum; j++)
            {
                //scene grid
                GameObject gridObjInst = UnityEngine.Object.Instantiate(gridRes) as GameObject;
                // Names are plain concatenation, so row 2, column 3 gives "grid_23".
                gridObjInst.name = "grid_" + i + j;
                gridObjInst.transform.parent = parentObjGrid.transform;
                gridObjInst.transform.localPosition = MaskGrid.Det2Pos(i, j);
                gridObjInst.transform.localScale = Vector3.one;
                UISprite sp = gridObjInst.GetComponent<UISprite>();
                sp.depth = i;
                if (sp != null)
                {
					// Random.Range with int bounds excludes the maximum, so the suffix runs from
					// "001" to "011".
					string spriteName = "map_002_opened_" + String.Format("{0:D3}", UnityEngine.Random.Range(1, 12));
                    sp.spriteName = spriteName;
                }
                Vector2 coord = new Vector2(i, j);
                TileGrid tileGrid = gridObjInst.GetComponent<TileGrid>();
                if (tileGrid != null)
                {
                    tileGrid.MatrixPos = coord;
                }
                
                //mask grid
                GameObject maskObjInst = UnityEngine.Object.Instantiate(maskRes) as GameObject;
                maskObjInst.name = "mask_" + i + j;
                maskObjInst.transform.parent = parentObjMask.transform;
                // The tile and its mask share the position from MaskGrid.Det2Pos, with tiles under
                // battleLayer0 and masks under battleLayer1.
                maskObjInst.transform.localPosition = MaskGrid.Det2Pos(i, j);
                maskObjInst.transform.localScale = Vector3.one;
                MaskGrid curMaskGrid = maskObjInst.GetComponent<MaskGrid>();
                maskList.Add(curMaskGrid);
                if (curMaskGrid)
                {
                    curMaskGrid.MatrixPos = coord;
                    // Every mask starts out covering its tile; after the loop only the entry is
                    // unblocked.
                    curMaskGrid.gridState = GridState.eMask;
                    if ((int)entry.x == i && (int)entry.y == j)
                    {
                        entryGrid = curMaskGrid;
                        ElementsFactory.GenerateGate(MaskGridBindType.eMainScene, MaskGrid.Det2Pos(i, j), SceneType.eSubCommon);
                    }
                }
            }

        }
        GameData.maskList = maskList;

        if (entryGrid)
        {
            entryGrid.gridState = GridState.eUnblock;
            // The entry's click handling runs only after it has been unblocked.
            entryGrid.TriggerClick();
        }
    }

    protected override void Awake()
    {
        base.Awake();
        Singleton2Mono<SubScene>.SetIntance(this);
    }

    /// <summary>
    /// Unbinds monsters from every neighbor of entryGrid, so none starts next to the entry, and
    /// lowers subSceneMonsterCount by one for each removal; entryGrid must already be set by
    /// InitGrids.
    /// </summary>
    protected void RemoveMonstersAroundEntry()
    {
        for(int i = 0; i < GameMacro.neighbors.GetLength(0); i++)
        {
            Vector2 newPos = entryGrid.MatrixPos;
            newPos.x += GameMacro.neighbors[i, 0];
            newPos.y += GameMacro.neighbors[i, 1];
            MaskGrid maskGrid = MaskGrid.GetMaskGrid((int)newPos.x, (int)newPos.y);
            if(maskGrid != null)
            {
                if (maskGrid.bindType == MaskGridBindType.eMonster)
                {
                    maskGrid.bindType = MaskGridBindType.eUnknow;
                    maskGrid.bindObject = null;
                    SubSceneManager.subSceneMonsterCount--;
                    Debug.Log("remove monster!!!!");
                }
            }
        }
    }

    protected override void Start()
    {

		base.Start();
        GridWork.InitRemoteMonsterGridList();
        GridWork.InitClearTrapGridList();
        GameMacro.SetGrids(5, 5);
        GridBase.InitGridUsedList();
        GameData.InitSkull();
        MaskControl.instance.ResetEx(true);
        InitMap();
        InitGrids();
        // The order matters here: InitGrids has set entryGrid, the monster count must exist before
        // RemoveMonstersAroundEntry lowers it, and CheckShowForRemoteMonster later reads
        // entryGrid.
        SubSceneManager.subSceneMonsterCount = MonsterFactory.GenerateSubSceneMonsters(false);
        RemoveMonstersAroundEntry();
        // The toast check further down reads curSpecialScene after this step.
        if (SpecialSceneManager.curSpecialScene == null)
        {
            SpecialSceneManager.PreGenerate(true);
        }
        ElementsFactory.GenerateGod(GameData.sceneAttr.godProb, true);
        ElementsFactory.GenerateRandomEvent(true);
        DMSystem.InteractivePreGenerate();

        GridWork.CheckShowForRemoteMonster(entryGrid);
        // The enter-display condition is set before CheckEnterEventTrigger evaluates the enter
        // events.
        GameData.condsMap[QuestEventCondType.eIsDisplayByEnter] = true;
        EventManager.CheckEnterEventTrigger(true);

        if (SpecialSceneManager.curSpecialScene != null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eDisappearing)
        {
			CommonTooltip.Instance.ShowToast(Localization.Get("at_room_caving"), 3);
        }
        Singleton2Mono<AudioManager>.GetInstance().PlaySubSceneBg();

		if (GodAttribute.curGod != null)
		{
			if (GodAttribute.curGod.type == GodType.eGodOfEvil && GodAttribute.curGod.IsAllUnlock())
			{
				TrapMarkAffix.ShowTrap();
			}
		}

        // The coroutine keeps running on this object until the static isCompleted flag becomes
        // true.
        StartCoroutine(CheckCompleted());
    }

    protected override void Update()
    {
        base.Update();
        // The clear condition is checked every frame; the reward itself is guarded by isUpdated.
        CheckIsCleared();
    }
	public static bool TriggerTurnOverScene(float rate)
	{
        // The result is exactly that of CommonUtils.CheckRate(rate).
        if (!CommonUtils.CheckRate(rate))
        {
            return false;
        }
		return true;
	}
    public static bool GenerateSubScene()
    {
        GameObject sceneRes = Resources.Load(GameData.GetRootPrefabPath("sub_scene"), typeof(GameObject)) as GameObject;
        if (sceneRes != null)
        {
            GameObject parentObj = GameObject.Find("UI Root");
            if (parentObj != null)
            {
                GameData.curScene = parentObj;

                // The main UI root is stored in GameData.curScene and deactivated, and GL.Clear
                // clears the screen to black before the sub scene shows.
                parentObj.SetActive(false);
                GL.Clear(true, true, Color.black);
                // The sub scene prefab is instantiated only once; later visits reactivate the
                // registered instance.
                if (!GameData.IsSceneExist(SceneType.eSubCommon))
                {
                    GameObject sceneInst = GameObject.Instantiate(sceneRes) as GameObject;
                    GameData.AddScene(SceneType.eSubCommon, sceneInst);
                }
                else
                {
                    GameData.FindScene(SceneType.eSubCommon).scene.SetActive(true);
                }
                GameData.ChangeScene(SceneType.eSubCommon);
                return true;
            }
        }

        // Returns false if the prefab or "UI Root" is missing, leaving the current scene as it
        // was.
        return false;
    }
    protected void CheckIsCleared()
    {
        if (IsCleared())
        {
            if (isUpdated == false)
            {
                // The reward needs a living current hero; when the hero is missing or dead,
                // isUpdated stays false and the check repeats on the next frame.
                if (Hero.GetCurHero() && Hero.GetCurHero().state != ActorState.eDied)
                {
                    isUpdated = true;
                    List<BonusAttribute> list = GameData.GenerateBonusList();
                    CommonTooltip.Instance.ShowDungeonReward(true, list);
                    Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH29);
                    clearCounts++;
                }
            }
        }
    }
    protected IEnumerator CheckCompleted()
    {
        while (!isCompleted)
        {
            // Completion is looked for only once every grid is open, for example 25 open grids on
            // a board of 5 rows and 5 columns; then, after a one-second wait, an empty available
            // monster list completes the room.
            if (GameData.openedGridList.Count == GameMacro.gridRows*GameMacro.gridCols)
            {
                yield return new WaitForSeconds(1f);
                if (GameData.GetAvailableMonsterList().Count == 0)
                {
                    isCompleted = true;
                }
            }
            // Polls every half second; this class only ever sets isCompleted to true.
            yield return new WaitForSeconds(0.5f);
        }
    }

    protected override bool AutoWork()
    {
        bool result = base.AutoWork();
        return result;
    }
    public static bool IsCompleted()
    {
        // For example, 10 generated, 7 killed and 3 counted by GetPetrochemicalMonsterCount gives
        // 0, so the room counts as completed; the coroutine's flag also completes it on its own.
        bool result = ((SubSceneManager.subSceneMonsterCount-SubSceneManager.curSceneKilledMonsterCount-GameData.GetPetrochemicalMonsterCount()) <= 0 || isCompleted);
        return result;
    }
    public static bool IsCleared()
    {
        // Unlike IsCompleted, this needs exactly zero monsters left and ignores those counted by
        // GetPetrochemicalMonsterCount.
        return (SubSceneManager.subSceneMonsterCount - SubSceneManager.curSceneKilledMonsterCount) == 0;
    }
    public static void UninitWork()
    {
        if (disappearingScene != null)
        {
            disappearingScene.DoUnInit();
        }
    }
}
