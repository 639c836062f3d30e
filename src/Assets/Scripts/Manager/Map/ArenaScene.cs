/*
 * Runs a small arena room. Start reads the player's current arena level, builds the grid with one
 * randomly placed gate, and spawns monsters, storing their count in SubSceneManager. Each frame,
 * Update checks whether every spawned monster is dead while the hero lives. The first time that
 * holds, the reward for the current level is handed out and the saved arena level moves up by one,
 * capped at the number of ArenaAttribute records.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaScene : SceneBase<ArenaScene>
{
    /// <summary>
    /// Static, so it is shared by every ArenaScene and read through IsPayDeposit. It becomes true
    /// only when PayDeposit manages to take the coins, and it is reset whenever a scene is
    /// disabled.
    /// </summary>
    protected static bool isPayDeposit = false;
    /// <summary>
    /// Latches after the first clear, so the reward and the level bump happen once per scene
    /// instance even though Update keeps calling CheckIsCleared.
    /// </summary>
    protected bool isUpdated = false;
    protected int curLvl = 1;

    protected override void InitGrids()
    {
        Vector2 entryVector = GenerateEntryPos();
        Vector2 exitVector = new Vector2(-1, -1);
        // The (-1,-1) vector goes into InitGridList's entry argument, so that branch is skipped.
        // Only the gate cell, passed as the exit argument, and its in-bounds neighbours are
        // flagged as blocked.
        InitGridList(exitVector, entryVector);
        GameObject battlelayer0 = GameData.GetLayerByName("battleLayer0");

        for (int i = 0; i < GameMacro.gridRows; i++)
        {
            int endIndex = GameData.GetColumnEndNumByRow(i);
            int startIndex = GameData.GetColumnStartNumByRow(i);

            for (int j = startIndex; j < endIndex; j++)
            {
                //生成格子背景
                GenerateGridBg(battlelayer0, new Vector2(i, j));
                // The gate cell gets a gate object and is left out of usableGridList; every other
                // cell is added to it as free ground.
                if ((int)(entryVector.x) == i && (int)(entryVector.y) == j)
                {
                    ElementsFactory.GenerateGate(MaskGridBindType.eMainScene, MaskGrid.Det2Pos(i, j, 0), SceneType.eSubArena);
                }
                else
                {
                    //添加空地
                    GameData.usableGridList.Add(new Vector2(i, j));
                }
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
        Singleton2Mono<ArenaScene>.SetIntance(this);

        //Mask
        GameObject obj = GameObject.Find("mask");
        if (obj != null)
        {
            obj.SetActive(false);
        }
    }

    protected override void Start()
    {
        base.Start();

        curLvl = UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.jalravikId).curArenaLvl;

        GridWork.InitRemoteMonsterGridList();
        GridWork.InitClearTrapGridList();

        // Grid setup, the mask reset, the map and the cells must all exist before monsters are
        // generated, and OpenAllMask runs last.
        GameMacro.SetGrids(5, 5);
        GridBase.InitGridUsedList();
        GameData.InitSkull();
        MaskControl.instance.ResetEx(true);

        InitMap();
        InitGrids();

        //生成怪物        
        SubSceneManager.subSceneMonsterCount = MonsterFactory.GenerateSubSceneMonsters(true);

        MaskControl.instance.OpenAllMask();
    }

    protected override void Update()
    {
        base.Update();

        CheckIsCleared();
    }

    protected void OnDisable()
    {
        isPayDeposit = false;
    }

    protected override bool AutoWork()
    {
        return base.AutoWork();
    }

    protected void CheckIsCleared()
    {
        // Requires a living current hero, so a clear reached after the hero has died gives
        // nothing.
        if (IsCleared() && !isUpdated && Hero.GetCurHero() != null && Hero.GetCurHero().state != ActorState.eDied)
        {
            isUpdated = true;
            GiveRewards();
            int cnt = DbObjectBase<ArenaAttribute>.ReadRecordsCount();
            // The reward uses the level before it advances. With 7 records, level 7 stays 7, while
            // level 3 becomes 4 and is saved for the user.
            if (curLvl >= cnt)
            {
                curLvl = cnt;
            }
            else
            {
                curLvl++;
            }
            UserPlayInfoAttribute.UpdateCurrentArenaLvl(GameData.jalravikId, curLvl);
        }
    }

    protected void GiveRuneStoneByMainType(SceneStarType mainType, int num = 1)
    {
        // Integer Random.Range excludes its upper bound, so the sub type is 1, 2 or 3.
        int subType = UnityEngine.Random.Range(1, 4);
        Hero.GetCurHero().PickUpRuneStone(mainType, (SceneStarSubType)subType, num);
    }

    protected void GiveEquipByQuality(EquipQuality quality, int num = 1)
    {
        List<EquipAttribute> equips = TreasureManager.GetRandomEquipListByQuality(quality, num);
        if (equips != null)
        {
            foreach (EquipAttribute attr in equips)
            {
                Hero.GetCurHero().PickUpEquip(attr);
            }
        }
    }

    protected void GiveRewards()
    {
        // Only levels 1 to 7 have a case; any other level gives no reward.
        switch (curLvl)
        {
            case 1:
                Hero.GetCurHero().PickUpCoin(400);
                break;
            case 2:
                //普块
                GiveRuneStoneByMainType(SceneStarType.eCopper);
                break;
            case 3:
                //魔法
                GiveEquipByQuality(EquipQuality.eMagic);
                break;
            case 4:
                //青块
                GiveRuneStoneByMainType(SceneStarType.eSilver);
                break;
            case 5:
                //蓝装
                GiveEquipByQuality(EquipQuality.eRare);
                break;
            case 6:
                //黄块
                GiveRuneStoneByMainType(SceneStarType.eGold);
                break;
            case 7:
                //魔法蓝装
                GiveEquipByQuality(EquipQuality.eMagic);
                GiveEquipByQuality(EquipQuality.eRare);
                break;
        }
    }

    public static bool IsCompleted()
    {
        // Like IsCleared, but monsters counted by GetPetrochemicalMonsterCount also count as done.
        // For example, 10 spawned, 7 killed and 3 of that kind gives 0, so the result is true.
        return SubSceneManager.subSceneMonsterCount - SubSceneManager.curSceneKilledMonsterCount - GameData.GetPetrochemicalMonsterCount() == 0;
    }

    public static bool IsCleared()
    {
        return SubSceneManager.subSceneMonsterCount - SubSceneManager.curSceneKilledMonsterCount == 0;
    }

    public static void PayDeposit(int coin)
    {
        // Takes the coins by picking up a negative amount. The flag is set only when PickUpCoin
        // reports success and is left unchanged otherwise.
        if (Hero.GetCurHero().PickUpCoin(-1 * coin))
        {
            isPayDeposit = true;
        }
    }

    public static bool IsPayDeposit()
    {
        return isPayDeposit;
    }
}
