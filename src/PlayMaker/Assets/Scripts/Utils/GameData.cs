/*
 * Holds the game's shared runtime state as static fields and offers static helpers over it:
 * per-floor lists of grids, monsters and event affixes, death bookkeeping, per-scene stacks,
 * resource path builders and PlayerPrefs-backed settings. ResetAllData starts a new run and
 * finishes with ClearByLevel, which empties the per-floor lists, resets static flags of many other
 * classes and then raises onClearByLevel. ChangeScene saves the current statics into the outgoing
 * scene's SceneStack with PushStack and loads the target's with PopStack, so the same static
 * fields always describe the active scene. InitWork and the DBLoadWork methods fill lookup tables
 * from the database, and ReInitWork nulls them so a language or cloud-data change reloads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class GameData
{
    /// <summary>
    /// Subscribers attached to onClearByLevel run as the very last step of ClearByLevel. The field
    /// stays null until something subscribes, and ClearByLevel checks for that before invoking it.
    /// </summary>
    public delegate void OnClearByLevelTrigger();
    public static OnClearByLevelTrigger onClearByLevel;

    //进入地图的位置
    public static Vector2 entryVector;
    public static bool isEntryForce = false;//强制出现在指定位置
    public static Vector2 exitVector;
    public static Portal exitPortal;

    //道具属性对应
    public static Dictionary<PropType, PropAttribute> propMap;

    //竞技场属性
    public static ArenaAttribute arenaAttr;

    /// <summary>
    /// 主场景和副场景的相机
    /// </summary>
    public static Camera mainCamera;
    public static Camera arenaCamera;

    public static Loading loading;

    /// <summary>
    /// 已完成骷髅棋
    /// </summary>
    public static bool[,] skullInfo;

    /// <summary>
    /// 死亡类型
    /// </summary>
    private static HeroDieType mHeroDieType = HeroDieType.eMonsterAttack;
    /// <summary>
    /// 被杀死的怪物类型
    /// </summary>
    private static UIAtlas mHeroDieAtlas = null;
    /// <summary>
    /// Only SetHeroDieByMonster, SetHeroDieByTrap and SetHeroDieByLuckyCoin write the atlas and
    /// sprite name. The other SetHeroDieBy methods leave whatever an earlier death stored here.
    /// </summary>
    private static string mHeroDieSpriteName = null;

    /// <summary>
    /// Only SetHeroDieByGod and SetHeroDieByEvent write this name. The other SetHeroDieBy methods
    /// keep the value of any earlier death.
    /// </summary>
    private static string mHeroDieName = null;

    /// <summary>
    /// Holds the last affix passed to SetMonsterExtraAffix. It is eUnknow until SetHeroDieByMonster
    /// finds one of its two checked buffs on the killing monster.
    /// </summary>
    private static ActorBuffState monsterExtraAffix = ActorBuffState.eUnknow;
    /// <summary>
    /// Id recorded by SetHeroDieByMonster, with the fixed value 999 for the eIronThroneBoss type.
    /// trapId is kept separately by SetHeroDieByTrap, so the two can hold values from different
    /// deaths.
    /// </summary>
    private static int monsterId = 0;
    private static int trapId = 0;

    private static OnChangeSceneBefore mx = null;

    /// <summary>
    /// Per-floor counter that ClearByLevel zeroes together with curLvlKilledMonsterCount.
    /// killedMonsterCount is zeroed only by ResetAllData, so it keeps counting across floors.
    /// </summary>
    public static int curLvlMonsterCount = 0;

    /// <summary>
    /// 战斗积分
    /// </summary>
    public static int battleScores = 0;

    /// <summary>
    /// 当前关卡杀死怪物数目
    /// </summary>
    public static int curLvlKilledMonsterCount = 0;

    /// <summary>
    /// 总杀死怪物数目（不重置）
    /// </summary>
    public static int killedMonsterCount = 0;

    /// <summary>
    /// 当前usr的属性
    /// </summary>
    public static UserPropertyAttribute userProperty = null;

    /// <summary>
    /// 开启宝箱总钥匙数
    /// </summary>
    public static int userKeys = 0;

    /// <summary>
    /// 贪婪试炼是否结束
    /// </summary>
    public static bool isTrialExpire = false;

    /// <summary>
    /// 自动工作列表
    /// </summary>
    public static List<Actor> autoList = new List<Actor>();

    /// <summary>
    /// 自动工作列表
    /// </summary>
    public static List<AffixSkillBase> eventList = new List<AffixSkillBase>();

    public static GameMode gameMode = GameMode.eNormal;
    public static bool isNewGame = true;
    public static Vector2 resolution = default(Vector2);
    /// <summary>
    /// Used as the user id when loading user properties and star records, and when StashData resets
    /// the stored current level for a dead hero.
    /// </summary>
    public static string jalravikId = "jalravik_001";
    public static SceneMode sceneMode = SceneMode.eNormal;
    public static ConquerType selectedConquer = ConquerType.eUnknow;
    public static SceneAttribute sceneAttr = null;
    public static SceneMonsterAttribute sceneMonsterAttr = null;
    public static GameObject currentBar = null;
    public static GameObject countly = null;

    //怪物基础属性
    public static Dictionary<int, MonsterAttrClone> monsterBaseMap = null;
    public static Dictionary<int, MonsterAttrClone> curLvlMonsterBaseMap = new Dictionary<int, MonsterAttrClone>();
    public static Dictionary<int, MonsterAttrClone> eliteMonsterBaseMap = null;
    public static Dictionary<int, BossMonsterAttrClone> bossMonsterBaseMap = null;
    public static Dictionary<LocalizationType, string> localizationMap = null;
    /// <summary>
    /// Every monster of the current floor. GetEliteMonsterCount counts from this list, while the
    /// boss and petrified lookups read visiableMonsterList. Like the other collections here, both
    /// lists are saved and restored per scene by PushStack and PopStack.
    /// </summary>
    public static ArrayList monsterList = new ArrayList();
    public static Dictionary<int, MonsterAffixAttribute> monsterAffixMap = null;
    public static List<HeroAttrClone> heroBaseList = null;

    //格子和怪物列表
    public static ArrayList gridList = new ArrayList();
    public static ArrayList visiableMonsterList = new ArrayList();
    public static List<MaskGrid> unblockGridList = new List<MaskGrid>();
    public static List<Vector2> usableGridList = new List<Vector2>();
    public static ArrayList puppetList = new ArrayList();
    public static List<Monster> remoteMonsterList = new List<Monster>();
    public static List<MonsterType> monsterAppearList = new List<MonsterType>();
    public static List<MaskGrid> maskList = new List<MaskGrid>();

    //事件
    public static List<EventAttribute> eventManagerList = new List<EventAttribute>();
    /// <summary>
    /// One flag per quest event condition. InitCondMap sets every value between eNone and eMax to
    /// false, and ClearByLevel then forces eIsDisplayByEnter to true and eSubTaskOfResetMan to
    /// false on each floor.
    /// </summary>
    public static Dictionary<QuestEventCondType, bool> condsMap = new Dictionary<QuestEventCondType, bool>();
    public static List<RandomTask> randomTaskList = new List<RandomTask>();

    //竞技场
    public static bool isInArena = false;
    public static List<MonsterBase> arenaMonsterList = new List<MonsterBase>();

    public static ArrayList levelAutoWorkList = new ArrayList();
    public static List<MonsterType> banAutoAttacRemotekMonsterList = new List<MonsterType>();
    public static Dictionary<int, EquipAttribute> equipBaseMap = null;
    public static bool isUsingTransfer = false;
    /// <summary>
    /// Feeds the kill-all star conditions in CheckMeetStarGetCondition. FirstEnterScene sets it
    /// back to true, and nothing in this class sets it to false.
    /// </summary>
    public static bool hasKillAllMonsterBeforeLevel = true;
    public static bool usedPropBefore = false;
    public static List<Vector2> openedGridList = new List<Vector2>();

    //场景
    public static SceneType curSceneType = SceneType.eMain;
    /// <summary>
    /// Holds one SceneInfo per SceneType, created on demand by FindScene. ClearByLevel empties the
    /// map, so saved scene stacks do not outlast a floor change.
    /// </summary>
    public static Dictionary<SceneType, SceneInfo> sceneInfoMap = new Dictionary<SceneType, SceneInfo>();
    public static GameObject curScene = null;
    public static bool isSubSceneLocked = false;
    public static bool isCarnivalSceneShowed = false;
    public static bool isTurnOverSceneShowed = false;
    public static bool isBossBattle = false;
    public static bool bossDied = false;

    public static HintAttribute hint = null;
    public static List<UserStarsAttribute> starList = null;
    public static Dictionary<ActorBuffState, BuffInfoAttribute> buffAttrInfos = null;
    public static Dictionary<ActorDebuffState, DebuffInfoAttribute> debuffAttrInfos = null;
    public static Dictionary<GodType, GodAttribute> godMap = null;
    public static InteractiveAttribute interactiveAttr = null;
    public static Dictionary<TrapType, TrapAttribute> trapBaseMap = null;
    public static Dictionary<AuxiliaryType, AuxiliaryAttribute> auxiliaryBaseMap = null;
    public static Dictionary<TerrainType, TerrainAttribute> terrainBaseMap = null;
    public static Dictionary<ConquerType, ConquerAttribute> conquerBaseMap = null;
    public static Dictionary<CarryOverType, UserCarryOverAttribute> userCarryOverMap = null;
    public static Dictionary<string, string> localizationDBMap = null;
    public static Dictionary<string, string> configMap = null;
    public static GameObject bossEntry = null;
    public static List<PropAttribute> propListInShop = null;
    public static ConquerType conquerInShop = ConquerType.eUnknow;

    //当前层数
    private static int currentLevel = 0;
    public static int nextStarGetLevel = 0;

    //额外加成
    public static float extraDropRate = 0f;
    public static int extraLucky = 0;
    public static int extraExp = 0;
    public static int extraCoin = 0;
    public static int extraHp = 0;
    public static int extraMagic = 0;
    public static int extraSoul = 0;
    public static float extraTrapImmuneRate = 0f;
    /// <summary>
    /// Fraction taken off prices in GetOffPrice, for example 0.2 for twenty percent. The rate is
    /// ignored while isBanCarryover is set.
    /// </summary>
    public static float extraPriceOffRate = 0f;
    public static int extraSoulOff = 0;

    //征服内容
    public static bool isBanCarryover = false;
    public static bool isBanAuxiliary = false;
    public static bool isBanGodRef = false;
    public static bool isBanMagicDrop = false;
    public static bool isAtkUpAndLifeDown = false;
    /// <summary>
    /// Multipliers that ResetAllData sets back to 1, together with the conquer flags above and
    /// selectedConquer.
    /// </summary>
    public static float equipBonusFactor = 1f;
    public static float runestoneExtraDropMulti = 1f;

    public static bool isDiedByDropMode = false;
    public static int necAppearFloor = 0;

    /// <summary>
    /// Both volumes are read from PlayerPrefs once, when the class is first touched, with 1 as the
    /// default. The setters below keep this cache and PlayerPrefs in step.
    /// </summary>
    private static float mMusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1);
    private static float mSoundEffectVolume = PlayerPrefs.GetFloat("SoundEffectVolume", 1);

    /// <summary>
    /// 最多玩家所在层数
    /// </summary>
    public static int MaxPastLevel
    {
        // Read straight from PlayerPrefs on each access, giving 0 when nothing has been saved.
        get { return PlayerPrefs.GetInt("MaxPastLevel", 0); }
        set
        {
            // The setter can only raise the stored value. With 5 saved, setting 3 is ignored and
            // setting 7 stores 7.
            if (MaxPastLevel < value)
            {//更新
                PlayerPrefs.SetInt("MaxPastLevel", value); ;
            }
        }
    }

    public static bool IsIOS169 {
        get {
            // The cast before dividing makes the ratio fractional. At 1920x1080 it is 1.78 and
            // returns true, while 1024x768 gives 1.33 and 1280x800 gives 1.6, both false. Every
            // Get...LevelName method and the UI and root prefab path helpers branch on this value.
            float ratio = (float)Screen.width / Screen.height;
            return ratio > 1.6222f;
        }
    }

    /// <summary>
    /// Each of these returns the scene name to load, picking the iPhone-suffixed variant when
    /// IsIOS169 is true. ReInitWork compares the loaded scene against the logo and main names
    /// returned here.
    /// </summary>
    public static string GetGameLogoLevelName() {
        if(IsIOS169) {
            return "game_logo_iPhone";
        }
        return "game_logo";
    }

    public static string GetCartoonLevelName() {
        if(IsIOS169) {
            return "cartoon_iPhone_UI";
        }
        return "cartoon";
    }

    public static string GetDiabloShopLevelName() {
        if(IsIOS169) {
            return "diablo_shop_iPhone_UI";
        }
        return "diablo_shop";
    }

    public static string GetDiabloTutorialLevelName() {
        if(IsIOS169) {
            return "diablo_tutorial_iPhone_UI";
        }
        return "diablo_tutorial";
    }
    
    public static string GetMainLevelName() {
        if(IsIOS169) {
            return  "main_iPhone_UI";
        }
        return "main";
    }
    
    public static string GetDiabloLevelName() {
        if(IsIOS169) {
            return  "diablo_iPhone_UI";
        }
        return "diablo";
    }
    
    public static string GetDiabloGodLevelName() {
        if(IsIOS169) {
            return "diablo_god_iPhone_UI";
        }
        return "diablo_god";
    }

    #region 死亡相关
    //获取死亡类型
    public static HeroDieType GetHeroDieType()
    {
        return mHeroDieType;
    }

    //获取被杀死怪物或陷阱Atlas
    public static UIAtlas GetHeroDieAtlas()
    {
        return mHeroDieAtlas;
    }
    public static string GetHeroDieSpriteName()
    {
        return mHeroDieSpriteName;
    }

    public static string GetHeroDieName()
    {
        return mHeroDieName;
    }

    //获取被杀死怪物额外词缀
    public static ActorBuffState GetMonsterExtraAffix()
    {
        return monsterExtraAffix;
    }

    public static int GetHeroDieByMonsterId()
    {
        return monsterId;
    }

    /// <summary>
    /// 被怪物杀死
    /// </summary>
    /// <param name="atlas"></param>
    /// <param name="spriteName"></param>
    public static void SetHeroDieByMonster(UIAtlas atlas, string spriteName, Monster monster)
    {
        mHeroDieType = HeroDieType.eMonsterAttack;
        mHeroDieAtlas = atlas;
        mHeroDieSpriteName = spriteName;

        // Both buffs are tested in order, so a monster carrying both records eExplode, which is
        // the later write.
        if(monster.IsHasBuffState(ActorBuffState.eEliteHp2Atk)) {
            SetMonsterExtraAffix(ActorBuffState.eEliteHp2Atk);
        }

        if(monster.IsHasBuffState(ActorBuffState.eExplode)) {
            SetMonsterExtraAffix(ActorBuffState.eExplode);
        }

        // Monsters of the eIronThroneBoss type are recorded under the fixed id 999 rather than
        // their own id. GetHeroDieByMonsterId therefore returns 999 for any monster of that type.
        if(monster.monsterType == MonsterType.eIronThroneBoss) {
            monsterId = 999; //狂战1另外处理
        }else {
            monsterId = monster.id;
        }   
    }

    public static void SetMonsterExtraAffix(ActorBuffState affixType)
    {
        monsterExtraAffix = affixType;
    }

    /// <summary>
    /// 被陷阱杀死
    /// </summary>
    /// <param name="atlas"></param>
    /// <param name="spriteName"></param>
    public static void SetHeroDieByTrap(UIAtlas atlas, string spriteName, int trapID, HeroDieType dieType=HeroDieType.eTrap)
    {
        // The die type defaults to eTrap, but callers may pass another HeroDieType. The name field
        // is not touched here.
        mHeroDieType = dieType;
        mHeroDieAtlas = atlas;
        mHeroDieSpriteName = spriteName;

        //记录陷阱id
        trapId = trapID;
    }

    public static int GetHeroDieByTrapId() {
        return trapId;
    }

    /// <summary>
    /// 被幸运币杀死
    /// </summary>
    /// <param name="atlas"></param>
    /// <param name="spriteName"></param>
    public static void SetHeroDieByLuckyCoin(UIAtlas atlas, string spriteName)
    {
        mHeroDieType = HeroDieType.eLuckyCoin;
        mHeroDieAtlas = atlas;
        mHeroDieSpriteName = spriteName;
    }

    /// <summary>
    /// 死于落下遗迹
    /// </summary>
    public static void SetHeroDieByDropMode()
    {
        // Only the type changes here. The atlas, sprite and name keep the values of any earlier
        // death, and the same holds for SetHeroDieBySelf.
        mHeroDieType = HeroDieType.eDropMode;
    }

    /// <summary>
    /// 死于神
    /// </summary>
    /// <param name="godName"></param>
    public static void SetHeroDieByGod(string godName)
    {
        mHeroDieType = HeroDieType.eGod;
        mHeroDieName = godName;
    }

    /// <summary>
    /// 死于事件
    /// </summary>
    /// <param name="eventName"></param>
    public static void SetHeroDieByEvent(string eventName)
    {
        mHeroDieType = HeroDieType.eEvent;
        mHeroDieName = eventName;
    }

    /// <summary>
    /// 死于自杀
    /// </summary>
    public static void SetHeroDieBySelf()
    {
        mHeroDieType = HeroDieType.eSelf;
    }
    #endregion


    public static bool isChinese {
        get {
            // True only for eChs. CheckDefalutLanguage picks eChs for simplified, traditional and
            // generic Chinese alike.
            return RuneStoneConfig.GetInstance().language == LanguageType.eChs;
        }
    }

    /// <summary>
    /// 当前层数加1
    /// </summary>
    public static void CurrentLevelInc()
    {
        // The counter is 0 on the first floor, as IsInitialLevel shows. After a reset and two
        // calls the level is 2, and GenerateBonusList then offers 12 coins.
        currentLevel++;
    }

    public static void SetCurrentLevel(int lvl) {
        currentLevel = lvl;
    }

    public static int GetCurrentLevel()
    {
        return currentLevel;
    }

    public static void ResetCurrentLevel()
    {
        currentLevel = 0;
    }

    /// <summary>
    /// 是否在初始层（第一层）
    /// </summary>
    /// <returns></returns>
    public static bool IsInitialLevel()
    {
        return GetCurrentLevel() == 0;
    }

    public static void FirstEnterScene()
    {
        //第一次进入，初始化为true
        hasKillAllMonsterBeforeLevel = true;
    }

    #region 死亡次数记录
    /// <summary>
    /// 总的死亡次数
    /// </summary>
    /// <returns></returns>
    public static int TotalDiedCount()
    {
        return DataFactory.GetIntProperty("died_count", 0);
    }

    /// <summary>
    /// 总的死亡次数增加
    /// </summary>
    public static void TotalDiedCountInCrease()
    {
        // This is a read-modify-write through DataFactory. A stored count of 4 becomes 5, and with
        // nothing stored the default 0 becomes 1.
        var curCount = TotalDiedCount();

        DataFactory.SetIntProperty("died_count", (curCount + 1));
    }
    #endregion

    /// <summary>
    /// 每层切换之后数据清理工作
    /// </summary>
    public static void ClearByLevel()
    {
        //重置怪物初始数目
        curLvlKilledMonsterCount = 0;
        // Runs after each floor switch and at the end of ResetAllData. It empties the existing
        // list objects with Clear instead of assigning new ones, and resets state owned by many
        // other classes.
        curLvlMonsterCount = 0;
        //清理怪物列表
        monsterList.Clear();
        remoteMonsterList.Clear();
        MonsterBase.remoteMonsterList.Clear();
        //清理格子列表

        gridList.Clear();
        visiableMonsterList.Clear();
        usableGridList.Clear();
        unblockGridList.Clear();
        maskList.Clear();
        GridBase.InitGridUsedList();
        //随机任务的初始化
        randomTaskList.Clear();
        //怪物出现列表
        monsterAppearList.Clear();
        GridWork.remoteMonsterGridList.Clear();
        GridWork.trapClearGridList.Clear();

        //竞技场
        isInArena = false;
        arenaMonsterList.Clear();

        InfoShowFactory.Clean();
        //开启格子列表的清理
        openedGridList.Clear();

        //清理圣坛摧毁标志
        MaskGrid.isDestoryPalaceEnabled = false;
        isCarnivalSceneShowed = false;
        isTurnOverSceneShowed = false;

        //清理自动工作
        SkillUIBase.SetSkillEnable(true);
        // The per-floor work lists are handled in three steps. Non-permanent actors leave
        // autoList, then affixes flagged isResetByLevel get ResetTarget, and after that affixes
        // flagged isClearByLevel get RemoveTarget.
        CleanAutoWorkList();
        ResetEventWorkListByLevel();
        CleanEventWorkListByLevel();

        RandomTask.UpdateTips(string.Empty);
        InteractivePool.ClearTrap();

        // 重置骷髅棋
        ResetSkull();

        //重置事件触发状态
        ResetEventState();

        //场景状态管理
        sceneInfoMap.Clear();
        //boss战状态清理
        isBossBattle = false;
        bossDied = false;

        //分身
        puppetList.Clear();

        //单次执行次数标记清理
        Hero.isRoundCompleted = true;
        MonsterBase.isRoundCompleted = true;

        Portal.isEnable = true;

        SkillUI.ClearSkillRound();

        //道具掉落列表
        TreasureManager.ClearDropedList();

        // tips图标面板
        CommonTooltipPanelBase.list.Clear();

        // Lock-style affix counts are flushed to 0 and aura-style affixes are reset. These are the
        // same classes whose counts PushStack saves and PopStack restores for each scene.
        MagicBottleLockAffix.Flush(0);
        ExitGuardAffix.Flush(0);
        SkillLockAffix.Flush(0);
        HpRestoreLockAffix.Flush(0);
        MpRestoreLockAffix.Flush(0);
        MbRestoreLockAffix.Flush(0);
        AllGridBlockAffix.Flush(0);

        AtkAuraAffix.Reset();
        GuardAllMonsterAffix.Reset();
        LifeAuraAffix.Reset();
        ArmorAllMonsterAffix.Reset();
        ResistAuraAffix.Reset();
        HurtAuraAffix.Reset();
        AtkAuraExAffix.Reset();
        MgAuraAffix.Reset();
        MgSunderAffix.Reset();
        HitRateDecAffix.Reset();
        ExplodeAffix.Reset();

        HeroSuckSkill.isInSuckSkill = false;

        //血池和魔池功能状态还原
        MagicBltUI.isEnable = true;
        MagicBltUI.isRestoreEnable = true;

        BackpackEquipShopPanel.isInitialed = false;
        BackpackPropShopPanel.isInited = false;
        BackpackSkillShopPanel.isInited = false;
        BackpackTatooPanel.isInited = false;

        TreasureBoxMainGame.isOpeningBox = false;      // 是否正在打开宝箱
        BallistaAuxiliary.usedList.Clear();

        //初始条件
        condsMap[QuestEventCondType.eIsDisplayByEnter] = true;
        //假人重置触发
        condsMap[QuestEventCondType.eSubTaskOfResetMan] = false;

        //待感知方法
        SubScene.isCompleted = false;
        DiabloScene.isCompleted = false;

        isDiedByDropMode = false;

        //按层清理其它数据
        if(onClearByLevel != null) {
            // Raised last, so subscribers always see state that has already been cleared.
            onClearByLevel();
        }
    }

    /// <summary>
    /// 开始新游戏时重置所有数据
    /// </summary>
    public static void ResetAllData()
    {
        // Starts a new run. It clears run-wide counters, conquer flags, god state and affix state,
        // uninitialises the save manager, and ends with ClearByLevel so everything per-floor is
        // reset too. InitCondMap sets every condition to false before ClearByLevel turns
        // eIsDisplayByEnter back on.
        curSceneType = SceneType.eMain;

        battleScores = 0;

        //杀死怪物
        killedMonsterCount = 0;

        //重置钥匙个数
        userKeys = 0;

        //重置血瓶成功使用的次数
        BloodItem.Reset();

        //事件随机部分重置
        necAppearFloor = 0;

        banAutoAttacRemotekMonsterList.Clear();
        levelAutoWorkList.Clear();
        CleanEventWorkList();

        InitCondMap();

        //神状态重置
        GodAttribute.curGod = null;
        DMSystem.godPreAppearedFloor = 0;

        //清理虚弱，腐蚀，诈骗词条
        GameOverUI.Reset();
        CurseAffix.Reset();
        EtchAffix.Reset();
        WeakenAffix.Reset();

        //背叛神，纹身，取悦神清0
        GodAttribute.betrayalCounts = 0;
        GodAttribute.totalTattooes = 0;
        GodAttribute.satiCounts = 0;

        //远程怪物出现记录清理
        NpcManager.UninitPreMap();
        SpecialSceneManager.UninitPreMap();
        SubSceneManager.UninitPreMap();

        // Returns to level 0. IsInitialLevel is then true, and IsDirectionLayerActiving returns
        // false until the level advances.
        ResetCurrentLevel();
        InteractivePool.curAltarCount = 0;

        //技能回血
        HeroLifeRestoreByRateSkill.killCount = 0;
        HeroLifeRestoreSkill.killCount = 0;

        //技能停止
        EventManager.Stop();

        //神掉落道具控制
        ConquerManager.isDroped = false;

        //副本层生成数和清理数
        SubScene.generateCounts = 0;
        SubScene.clearCounts = 0;

        //重置技能礼包
        PropGiftSkill.Reset();

        //国王的挑战
        TempleAuxiliaryBase.usedCounts = 0;

        Hero.skillCostBuff = 0;
        PropAttribute.extraSoulCost = 0;

        HeroBloodGiftSkill.isEnable = false;
        HeroLifeRestoreByBeAttackedSkill.isEnable = false;
        HeroResotreHpByUsePropSkill.isEnable = false;

        //重置征服内容
        isBanCarryover = false;
        isBanAuxiliary = false;
        isBanGodRef = false;
        isBanMagicDrop = false;
        isAtkUpAndLifeDown = false;
        equipBonusFactor = 1f;
        runestoneExtraDropMulti = 1f;
        selectedConquer = ConquerType.eUnknow;

        Singleton<GameSaveManager>.GetInstance().UnInit();
        ClearByLevel();
    }

    /// <summary>
    /// 程序一切流程启动工作，除了初始化和下一关启动
    /// </summary>
    public static void InitWork()
    {
        // A continued game restores its state through the save manager. A new game instead builds
        // the event list and a fresh all-false condition map. In both cases the later database
        // tables, and with the default argument DBLoadWorkAll, are loaded afterwards.
        if (!isNewGame) {
            Singleton<GameSaveManager>.GetInstance().GameDataInit();
        } else {
            eventManagerList = EventAttribute.GetEventsList();
            InitCondMap();
        }
        DBLoadWorkLast();
    }

    /// <summary>
    /// 设置事件触发状态
    /// </summary>
    /// <param name="type"></param>
    /// <param name="state"></param>
    public static void SetCondState(QuestEventCondType type, bool state)
    {
        // The bounding values eNone and eMax are never stored. For any other type this acts like
        // the indexer: a missing key is added and an existing one is overwritten.
        if (type == QuestEventCondType.eNone || type == QuestEventCondType.eMax) {
            return;
        }

        if (!condsMap.ContainsKey(type)) {
            condsMap.Add(type, state);
        }else {
            condsMap[type] = state;
        }
    }

    public static void InitCondMap() {
        if (condsMap == null) {
            condsMap = new Dictionary<QuestEventCondType, bool>();
        }

        // Walks every integer strictly between eNone and eMax, named member or not. With eNone = 0
        // and eMax = 5, for example, types 1 to 4 are all set to false.
        for (int i = (int)QuestEventCondType.eNone + 1; i < (int)QuestEventCondType.eMax;  i++) {
            SetCondState((QuestEventCondType)i, false);
        }
    }

    /// <summary>
    /// 重置事件触发状态
    /// </summary>
    public static void ResetEventState()
    {
        // Clears isChecked on every event so that each one can be checked again on the new floor.
        foreach(EventAttribute attr in eventManagerList) {
            attr.isChecked = false;
        }
    }

    /// <summary>
    /// 通过类型获取事件数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static EventAttribute GetEventByType(QuestEventType type)
    {
        // Linear scan that returns the first event of the given type, or null when none matches.
        foreach(EventAttribute attr in eventManagerList) {
            if(attr.type == type) {
                return attr;
            }
        }
        return null;
    }

    /// <summary>
    /// 添加自动工作
    /// </summary>
    /// <param name="actor"></param>
    public static void AddAutoWork(Actor actor)
    {
        // Null actors and duplicates are ignored, so adding the same actor twice keeps a single
        // entry. ChangeScene relies on this when it re-adds the hero.
        if (autoList != null && actor != null && autoList.IndexOf(actor) == -1) {
            autoList.Add(actor);
        }
    }

    /// <summary>
    /// 删除自动工作
    /// </summary>
    /// <param name="actor"></param>
    public static void RemoveAutoWork(Actor actor)
    {
        if (autoList != null && actor != null) {
            autoList.Remove(actor);
        }
    }

    /// <summary>
    /// 自动工作索引
    /// </summary>
    /// <param name="actor"></param>
    /// <returns></returns>
    public static int IndexOfAutoWork(Actor actor)
    {
        // -1 means either a null actor or an actor that is not in the list.
        if (autoList != null && actor != null) {
           return autoList.IndexOf(actor); 
        }
        return -1;
    }

    /// <summary>
    /// 自动工作开始
    /// </summary>
    public static void AutoWork()
    {
        // Splits autoList into copies for heroes and monsters before running anything, so actors
        // that add or remove entries during their own AutoWork do not disturb this pass. Monsters
        // act before the hero, and entries that are neither Hero nor MonsterBase are skipped.
        List<Actor> heroList = new List<Actor>();
        List<Actor> monsterList = new List<Actor>();

        //把hero和怪物分离出来， 先工作怪物，再工作人
        for (int i = 0; i < autoList.Count; i++) {
            Actor actor = autoList[i];
            if (actor is Hero) {
                heroList.Add(actor);
            }else if(actor is MonsterBase) {
                monsterList.Add(actor);
            }
        }

        for (int i = 0; i < monsterList.Count; i++) {
            if (monsterList[i] != null) {
                monsterList[i].AutoWork();
            }
        }

        for (int i = 0; i < heroList.Count; i++) {
            if (heroList[i] != null) {
                heroList[i].AutoWork();
            }
        }
    }

    /// <summary>
    /// 自动工作列表清理
    /// </summary>
    public static void CleanAutoWorkList()
    {
        // Walks backwards so that RemoveAt does not shift entries still waiting to be visited.
        // Actors flagged isExistForever stay in the list.
        for (int i = (autoList.Count - 1); i >= 0; i--) {
            Actor work = autoList[i];
            if (work) {
                if (!work.isExistForever) {
                    autoList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// 添加自动工作
    /// </summary>
    /// <param name="work"></param>
    public static void AddEventWork(EventAffixBase work)
    {
        // Accepts the narrower EventAffixBase but stores it in the AffixSkillBase list. Null and
        // duplicate entries are ignored, as in AddAutoWork.
        if (eventList != null && work != null && eventList.IndexOf(work) == -1) {
            eventList.Add(work);
        }
    }

    /// <summary>
    /// 删除自动工作
    /// </summary>
    /// <param name="work"></param>
    public static void RemoveEventWork(EventAffixBase work)
    {
        if (eventList != null && work != null) {
            eventList.Remove(work);
        }
    }

    /// <summary>
    /// 自动工作索引
    /// </summary>
    /// <param name="work"></param>
    /// <returns></returns>
    public static int IndexOfEventWork(EventAffixBase work)
    {
        if (eventList != null && work != null) {
            return eventList.IndexOf(work);
        }
        return -1;
    }

    /// <summary>
    /// 事件自动工作开始
    /// </summary>
    public static void EventWork()
    {
        // Count is re-read on every pass, so affixes appended during the loop also run in the same
        // pass. Afterwards every entry of the current hero's skillReleaseStateList is set back to
        // eIdle, so a current hero must exist when this is called.
        for (int i = 0; i < eventList.Count; i++) {
            AffixSkillBase work = eventList[i];
            if (work != null) {
                work.AutoWork();
            }
        }

        //如果人物技能都没有释放成功， 那么至少该恢复进行下次的工作。
        for (int i = 0; i < Hero.GetCurHero().skillReleaseStateList.Count; i++) {
            Hero.GetCurHero().skillReleaseStateList[i] = SkillReleaseState.eIdle;
        }
    }


    /// <summary>
    /// 按层清理事件词条列表
    /// </summary>
    public static void CleanEventWorkListByLevel()
    {
        // The backwards walk keeps the remaining indices valid if RemoveTarget takes an entry out
        // of eventList.
        for (int i = (eventList.Count - 1); i >= 0; i--) {
            AffixSkillBase work = eventList[i];
            if (work != null) {
                if (work.isClearByLevel) {
                    work.RemoveTarget();
                }
            }
        }
    }

    /// <summary>
    /// 按层重置事件词条列表
    /// </summary>
    public static void ResetEventWorkListByLevel()
    {
        for (int i = (eventList.Count - 1); i >= 0; i--) {
            AffixSkillBase work = eventList[i];
            if (work != null) {
                if (work.isResetByLevel) {
                    work.ResetTarget();
                }
            }
        }
    }

    /// <summary>
    /// 清理事件词条列表
    /// </summary>
    public static void CleanEventWorkList()
    {
        // Unlike the per-level variant, every affix gets RemoveTarget whatever its flags.
        // ResetAllData uses this for a new run.
        for (int i = (eventList.Count - 1); i >= 0; i--) {
            AffixSkillBase work = eventList[i];
            if (work != null) {
                work.RemoveTarget();
            }
        }
    }

    /// <summary>
    /// 设置事件的工作状态
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="isSuspend"></param>
    public static void SetEventWorkListState(Actor owner, bool isSuspend)
    {
        // Suspends or resumes only the affixes whose owner is the given actor, matched by
        // reference.
        for(int i=eventList.Count-1;i>=0; i--) {
            AffixSkillBase work = eventList[i];
            if (work != null && work.owner == owner) {
                if (isSuspend) {
                    work.Suspend();
                }else {
                    work.Resume();
                }
            }
        }
    }

    /// <summary>
    /// Carries only affixes flagged isExistForever from one scene's list into another and skips any
    /// already present. ChangeScene uses this to move permanent affixes from the old scene's stack
    /// into the new one.
    /// </summary>
    public static void CopyEventWorkList(List<AffixSkillBase> from, List<AffixSkillBase> to) {
        if (CommonUtils.IsListValid<AffixSkillBase>(from)) {
            foreach (EventAffixBase affix in from) {
                if (affix != null && affix.isExistForever && to.IndexOf(affix) == -1) {
                    to.Add(affix);
                }
            }
        }
    }
                        

    /// <summary>
    /// 通过类型获取词缀信息
    /// </summary>
    public static MonsterAffixAttribute GetAffixByType(MonsterAffixType type)
    {
        // Scans the map values for the first entry of the given type and returns null when nothing
        // matches. monsterAffixMap must already be loaded before this is called.
        foreach (MonsterAffixAttribute conf in monsterAffixMap.Values) {
            if (conf != null && conf.type == type) {
                return conf;
            }
        }
        
        return null;
    }

    /// <summary>
    /// 根据地图行数确定地图列数
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    public static int GetColumnEndNumByRow(int row)
    {
        // The row argument is not used: every row spans columns 0 up to GameMacro.gridCols, as
        // GetColumnStartNumByRow returns 0.
        return GameMacro.gridCols;
    }

    /// <summary>
    /// 根据地图行数确定地图起始列
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    public static int GetColumnStartNumByRow(int row)
    {
        return 0;
    }

    /// <summary>
    /// 获取pos对应十字范围内的点
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static List<Vector2> GetCrossNeighborsAroundPosition(Vector2 pos)
    {
        List<Vector2> resultList = new List<Vector2>();

        // Positions store the row in x and the column in y, truncated to ints. Each offset pair
        // from neighborsCross is added, and results outside 0 to gridRows-1 or 0 to gridCols-1 are
        // dropped, so a corner cell yields fewer points than an inner cell.
        int row = (int)pos.x;
        int col = (int)pos.y;

        for (int i = 0; i < GameMacro.neighborsCross.GetLength(0); i++) {
            int curRow = row + GameMacro.neighborsCross[i, 0];
            int curCol = col + GameMacro.neighborsCross[i, 1];

            if (curRow >= 0 && curRow < GameMacro.gridRows) {
                if (curCol >= 0 && curCol < GameMacro.gridCols) {
                    resultList.Add(new Vector2(curRow, curCol));
                }
            }
        }
        return resultList;
    }

    /// <summary>
    /// 获取pos对应X范围内的点
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static List<Vector2> GetDiagonalNeighborsAroundPosition(Vector2 pos)
    {
        List<Vector2> resultList = new List<Vector2>();

        // Uses the same truncation and bounds filtering as the cross version, but with the
        // diagonal offset table.
        int row = (int)pos.x;
        int col = (int)pos.y;

        for (int i = 0; i < GameMacro.neighborsDiagonal.GetLength(0); i++) {
            int curRow = row + GameMacro.neighborsDiagonal[i, 0];
            int curCol = col + GameMacro.neighborsDiagonal[i, 1];

            if (curRow >= 0 && curRow < GameMacro.gridRows) {
                if (curCol >= 0 && curCol < GameMacro.gridCols) {
                    resultList.Add(new Vector2(curRow, curCol));
                }
            }
        }
        return resultList;
    }

    /// <summary>
    /// 获取两点之间的距离
    /// </summary>
    /// <param name="startPoint"></param>
    /// <param name="endPoint"></param>
    /// <returns></returns>
    public static int GetDistanceBetween(Vector2 startPoint, Vector2 endPoint)
    {
        int startRow, startCol;
        int endRow, endCol;

        int distance = 0;

        startRow = (int)startPoint.x;
        startCol = (int)startPoint.y;

        endRow = (int)endPoint.x;
        endCol = (int)endPoint.y;

        // Manhattan distance on the grid. From (1,2) to (4,0) it is |1-4| + |2-0| = 5, and a
        // diagonal step counts as two.
        distance = Mathf.Abs(startRow - endRow) + Mathf.Abs(startCol - endCol);

        return distance;
    }

    /// <summary>
    /// 获取指定天数的免费试用时长（ticks）
    /// </summary>
    /// <returns></returns>
    public static long GetTrialTimeByDays(float days) {
        // Converts days into .NET ticks of 100 nanoseconds: 86,400 seconds per day, 1,000
        // milliseconds per second and 10,000 ticks per millisecond. One day gives about 8.64e11
        // ticks and half a day about 4.32e11. The product is formed in float before the cast, so
        // the result carries float rounding.
        long result = (long)(days * 24 * 60 * 60 * 1000 * 10000);
        return result;
    }

    /// <summary>
    /// 初始化骷髅棋数据
    /// </summary>
    public static void InitSkull()
    {
        // The board size comes from the current GameMacro grid size, so this must run after the
        // map size is known. PopStack later swaps in the array saved with each scene.
        skullInfo = new bool[GameMacro.gridRows, GameMacro.gridCols];
    }

    /// <summary>
    /// 逐次设置骷髅数据
    /// </summary>
    /// <param name="matrixPos"></param>
    /// <param name="state"></param>
    public static void SetSkull(Vector2 matrixPos, bool state = true)
    {
        // A cell that is already true never changes, so this can only switch cells on; passing
        // false for a cell that is still false leaves it false. skullInfo must exist and the
        // position must lie on the board.
        if (!skullInfo[(int)matrixPos.x, (int)matrixPos.y]) {
            skullInfo[(int)matrixPos.x, (int)matrixPos.y] = state;
        }
    }

    /// <summary>
    /// 获取已完成骷髅数量
    /// </summary>
    /// <returns></returns>
    public static int GetSkullCount()
    {
        int result = 0;
        if (skullInfo != null) {
            // foreach over a two-dimensional array visits every cell. A null board counts as 0.
            foreach (bool info in skullInfo) {
                if (info) {
                    result++;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 重置骷髅棋数据
    /// </summary>
    public static void ResetSkull()
    {
        if (skullInfo == null) {
            return;
        }

        // Loops over the current GameMacro size. A null board is tolerated because ClearByLevel
        // calls this whether or not InitSkull has run.
        for (int i = 0; i < GameMacro.gridRows; i++) {
            for (int j = 0; j < GameMacro.gridCols; j++) {
                skullInfo[i, j] = false;
            }
        }
    }

    /// <summary>
    /// 增加场景信息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="scene"></param>
    /// <returns></returns>
    public static SceneInfo AddScene(SceneType type, GameObject scene=null)
    {
        // Always builds a fresh SceneInfo with a new SceneStack and overwrites any entry already
        // stored for the type.
        SceneInfo info = new SceneInfo();
        info.stack = new SceneStack();
        info.scene = scene;
        info.type = type;

        sceneInfoMap[type] = info;

        return info;
    }

    /// <summary>
    /// 查找场景信息
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static SceneInfo FindScene(SceneType type)
    {
        // Never returns null: a missing type gets a new entry through AddScene, and ChangeScene
        // then pops that entry as the destination's state.
        if (!IsSceneExist(type)) {
            //创建一个新场景
            return AddScene(type);
        }
        return sceneInfoMap[type];
    }

    /// <summary>
    /// 查看指定场景是否已经存在
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool IsSceneExist(SceneType type)
    {
        return sceneInfoMap.ContainsKey(type);
    }

    /// <summary>
    /// 场景进入场景等状态切换的关键步骤
    /// </summary>
    /// <param name="type"></param>
    public static void ChangeScene(SceneType type)
    {
        //卸载之前的技能
        SkillUI.UnInitSkill();

        ///
        ///当前场景压栈
        ///
        SceneInfo curSceneInfo = FindScene(curSceneType);
        // Saves the outgoing scene: its statics go into its own stack and the live scene
        // GameObject is recorded, so returning to that scene later restores both. FindScene
        // creates the entry on first use.
        PushStack(curSceneInfo.stack);
        curSceneInfo.scene = curScene;

        //缩放界面逃生
        for (int i = visiableMonsterList.Count - 1; i >= 0; i--) {
            // Visible monsters that are still alive are told to Disappear before the swap. The
            // cast means every entry of visiableMonsterList must be a Monster.
            Monster remoteMonster = (Monster)visiableMonsterList[i];
            if (remoteMonster != null && remoteMonster.IsAlive()) {
                remoteMonster.Disappear();
            }
        }

        ///
        ///载入新场景
        ///
        SceneInfo newSceneInfo = FindScene(type);
        // Loading the destination overwrites the same statics that were just saved. From here on
        // monsterList, autoList, eventList and the rest describe the new scene.
        PopStack(newSceneInfo.stack);
        curScene = newSceneInfo.scene;
        curSceneType = type;

        // The old scene's eventList is read from its stack, because eventList itself now points at
        // the new scene's list. The hero is then added to the new autoList, and AddAutoWork skips
        // it if it is already there.
        CopyEventWorkList(curSceneInfo.stack.eventList, newSceneInfo.stack.eventList);

        //清理释放挂起的技能任务
        SkillUI.ClearSkillRound();

        //重置Mask的材质
        MaskControl.instance.Flush();

        //Hero重新插入自动工作队列
        AddAutoWork(Hero.GetCurHero());
    }

    /// <summary>
    /// 场景切换前把需要保存的数据压栈
    /// </summary>
    /// <param name="stack"></param>
    protected static void PushStack(SceneStack stack)
    {
        // Copies every per-scene static into the stack field by field. PopStack must read back the
        // same set, so a new per-scene static needs a matching line in both methods.
        stack.monsterList = monsterList;
        stack.gridList = gridList;
        stack.visiableMonsterList = visiableMonsterList;

        stack.unblockGridList = unblockGridList;
        stack.usableGridList = usableGridList;
        stack.puppetList = puppetList;
        stack.remoteMonsterList = remoteMonsterList;
        stack.monsterAppearList = monsterAppearList;
        stack.arenaMonsterList = arenaMonsterList;
        
        stack.openedGridList = openedGridList;
        stack.skullInfo = skullInfo;

        //自动工作列表
        stack.autoList = autoList;
        stack.eventList = eventList;

        stack.usedBallistaList = BallistaAuxiliary.usedList;

        stack.gridUsedList = GridBase.gridUsedList;
        stack.gridEdgeUsedList = GridBase.gridEdgeUsedList;
        
        stack.remoteMonsterGridList = GridWork.remoteMonsterGridList;
        stack.trapClearGridList = GridWork.trapClearGridList;

        stack.remoteMonsterListBase = MonsterBase.remoteMonsterList;
        stack.curMonsterCount = MonsterBase.curMonsterCount;

        //副本的单次行为标志复位
        MonsterBase.isRoundCompleted = true;
        // Both round flags are set to true on the way out here and again on the way in, in
        // PopStack.
        Hero.isRoundCompleted = true;

        //地图行列数
        stack.gridRows = GameMacro.gridRows;
        // Grid size is saved per scene because PopStack writes it back into GameMacro, which the
        // neighbour, skull and bounds checks in this class all read.
        stack.gridCols = GameMacro.gridCols;

        //副本处理
        stack.topList = WallFactory.topList;
        stack.bottomList = WallFactory.bottomList;
        stack.leftList = WallFactory.leftList;
        stack.rightList = WallFactory.rightList;

        stack.leftTop = WallFactory.leftTop;
        stack.leftBottom = WallFactory.leftBottom;
        stack.rightTop = WallFactory.rightTop;
        stack.rightBottom = WallFactory.rightBottom;

        //遮罩材质
        stack.doneTexture = MaskControl.instance.doneTexture;
        stack.maskMatrix = MaskControl.instance.maskMatrix;

        //词缀状态压栈
        stack.armorAllMonsterRefCount = ArmorAllMonsterAffix.refCount;
        stack.atkAuraRefCount = AtkAuraAffix.refCount;
        stack.exitGuardRefCount = ExitGuardAffix.refCount;
        stack.guardAllMonsterRefCount = GuardAllMonsterAffix.refCount;
        stack.hitRateDecRefCount = HitRateDecAffix.refCount;
        stack.hpRestoreLockRefCount = HpRestoreLockAffix.refCount;
        stack.hurtAuraRefCount = HurtAuraAffix.refCount;
        stack.lifeAuraRefCount = LifeAuraAffix.refCount;
        stack.magicBottleLockRefCount = MagicBottleLockAffix.refCount;
        stack.mbRestoreLockRefCount = MbRestoreLockAffix.refCount;
        stack.mgAuraRefCount = MgAuraAffix.refCount;
        stack.mgSunderRefCount = MgSunderAffix.refCount;
        // For the all-grid block only the enabled flag is saved, not a count. PopStack restores
        // the flag and sets its refCount to 0.
        stack.isLockAllGrids = AllGridBlockAffix.isEnable;
        stack.mpRestoreLockRefCount = MpRestoreLockAffix.refCount;

        stack.resistAuraRefCount = ResistAuraAffix.refCount;
        stack.skillLockRefCount = SkillLockAffix.refCount;

        //集中温暖系列副本压栈
        stack.curSpecialScene = SpecialSceneManager.curSpecialScene;
    }
    
    /// <summary>
    /// 场景切换后恢复场景数据
    /// </summary>
    /// <param name="stack"></param>
    protected static void PopStack(SceneStack stack)
    {
        // Restores the statics saved by PushStack. Collections and counters are assigned
        // unconditionally. The grid-used lists, GridWork lists, mask texture and mask matrix are
        // replaced only when the stack holds a non-null value, so a stack that never saved them
        // keeps the current ones.
        monsterList = stack.monsterList;
        gridList = stack.gridList;
        visiableMonsterList = stack.visiableMonsterList;

        //重置遮罩些工作
        unblockGridList = stack.unblockGridList;
        usableGridList = stack.usableGridList;
        puppetList = stack.puppetList;
        remoteMonsterList = stack.remoteMonsterList;
        monsterAppearList = stack.monsterAppearList;
        arenaMonsterList = stack.arenaMonsterList;

        //已经激活的格子列表
        openedGridList = stack.openedGridList; 

        //骷髅棋
        skullInfo = stack.skullInfo; 

        //自动工作列表
        autoList = stack.autoList;
        eventList = stack.eventList;

        BallistaAuxiliary.usedList = stack.usedBallistaList;

        if (stack.gridUsedList != null) {
            GridBase.gridUsedList = stack.gridUsedList;
        }

        if (stack.gridEdgeUsedList != null) {
            GridBase.gridEdgeUsedList = stack.gridEdgeUsedList;
        }

        if (stack.remoteMonsterGridList != null) {
            GridWork.remoteMonsterGridList = stack.remoteMonsterGridList;
        }

        if (stack.trapClearGridList != null) {
            GridWork.trapClearGridList = stack.trapClearGridList;
        }

        MonsterBase.remoteMonsterList = stack.remoteMonsterListBase;
        MonsterBase.curMonsterCount = stack.curMonsterCount;

        //恢复副本的单次行为标志
        MonsterBase.isRoundCompleted = true;
        Hero.isRoundCompleted = true;

        //地图行列数
        GameMacro.gridRows = stack.gridRows;
        GameMacro.gridCols = stack.gridCols;

        WallFactory.topList = stack.topList;
        WallFactory.bottomList = stack.bottomList;
        WallFactory.leftList = stack.leftList;
        WallFactory.rightList = stack.rightList;

        WallFactory.leftTop = stack.leftTop;
        WallFactory.leftBottom = stack.leftBottom;
        WallFactory.rightTop = stack.rightTop;
        WallFactory.rightBottom = stack.rightBottom;

        if (stack.doneTexture != null) {
            MaskControl.instance.doneTexture = stack.doneTexture;
        }

        if (stack.maskMatrix != null) {
            MaskControl.instance.maskMatrix = stack.maskMatrix;
        }

        ArmorAllMonsterAffix.refCount = stack.armorAllMonsterRefCount;
        AtkAuraAffix.refCount = stack.atkAuraRefCount;
        // Some affix counts are restored by calling Flush with the saved count, and others by
        // assigning refCount directly. This matches how ClearByLevel treats each class, with
        // Flush(0) or Reset.
        ExitGuardAffix.Flush(stack.exitGuardRefCount);
        GuardAllMonsterAffix.refCount = stack.guardAllMonsterRefCount;
        HitRateDecAffix.Flush(stack.hitRateDecRefCount);
        HpRestoreLockAffix.Flush(stack.hpRestoreLockRefCount);
        HurtAuraAffix.refCount = stack.hurtAuraRefCount;
        LifeAuraAffix.refCount = stack.lifeAuraRefCount;
        MagicBottleLockAffix.Flush(stack.magicBottleLockRefCount);
        MbRestoreLockAffix.Flush(stack.mbRestoreLockRefCount);
        MgAuraAffix.refCount = stack.mgAuraRefCount;
        MgSunderAffix.refCount = stack.mgSunderRefCount;

        MpRestoreLockAffix.Flush(stack.mpRestoreLockRefCount);
        ResistAuraAffix.refCount = stack.resistAuraRefCount;
        SkillLockAffix.Flush(stack.skillLockRefCount);
        AllGridBlockAffix.isEnable = stack.isLockAllGrids;
        AllGridBlockAffix.refCount = 0;


        SpecialSceneManager.curSpecialScene = stack.curSpecialScene;
    }

    /// <summary>
    /// 获取方向性技能界面的幕布
    /// </summary>
    /// <returns></returns>
    public static DirectionalSkillLayer GetDirectionalSkillLayer() {
        // Depends on the current scene script declaring a public Transform field with this name.
        // Null comes back when no such layer is found.
        GameObject layerGO = GetLayerByName("battleLayer21");
        if (layerGO == null) {
            return null;
        }

        return layerGO.GetComponent<DirectionalSkillLayer>();
    }

    /// <summary>
    /// 方向性技能界面是否激活
    /// </summary>
    /// <returns></returns>
    public static bool IsDirectionLayerActiving() {
        int curLvl = GetCurrentLevel();
        // On level 0 the layer is never looked up, and the answer is false.
        if(curLvl > 0 ) {
            DirectionalSkillLayer dsLayer = GetDirectionalSkillLayer();
            if(dsLayer == null) {
                return false;
            }
            return dsLayer.IsSkillLayerActiving();
        }
        return false;
    }

    /// <summary>
    /// 清理方向性技能界面
    /// </summary>
    public static void ClearDirectionLayer() {
        DirectionalSkillLayer dsLayer = GetDirectionalSkillLayer();
        if(dsLayer != null) {
            // Only the prop and skill layer types have a selection to clear. Any other type leaves
            // everything as it is.
            if(dsLayer.GetCurrentType() == DirectionLayerSkillType.eProp) {
                PropUI.ClearSelectProp();
            } else if(dsLayer.GetCurrentType() == DirectionLayerSkillType.eSkill) {
                SkillUI.ClearSelectSkill();
            }
        }
    }

    /// <summary>
    /// 通过字段名字获取layer
    /// </summary>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public static GameObject GetLayerByName(string fieldName) {
        FieldInfo field = null;
        MonoBehaviour script = null;

        // Maps the current scene type to its singleton script. The field is then found by
        // reflection as a public instance or static member, and its value must be a Transform; a
        // missing field or a non-Transform value gives null.
        switch(curSceneType) {
            case SceneType.eMain:
                script = DiabloScene.GetInstance();
                break;
            case SceneType.eSubCommon:
                script = SubScene.GetInstance();
                break;
            case SceneType.eSubCarnival:
                script = CarnivalScene.GetInstance();
                break;
            case SceneType.eSubArena:
                script =  ArenaScene.GetInstance();
                break;
            case SceneType.eTutorial:
                script = TutorialScene.GetInstance();
                break;
        }
        
        field = script.GetType().GetField(fieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        
        if(field == null) {
            return null;
        }

        Transform objTr = field.GetValue(script) as Transform;
        if(objTr == null) {
            return null;
        }
        
        return objTr.gameObject;
    }

    /// <summary>
    /// 获取当前精英怪物数目
    /// </summary>
    /// <returns></returns>
    public static int GetEliteMonsterCount()
    {
        int result = 0;
        // Counts over monsterList, which holds every monster of the floor and not only the visible
        // ones. The foreach cast means each entry must be a Monster.
        foreach(Monster monster in monsterList) {
            if(monster.monsterLvlType == MonsterLevelType.eElite) {
                result++;
            }
        }
        return result;
    }



    public static string GetUIPrefabPath(string uiName) {
        // "shop" resolves to UI/shop, or to UI_iPhone/shop when IsIOS169 is true. The battle,
        // effect, font and sound helpers below only join a fixed folder prefix with the name and
        // do not branch on screen ratio.
        if (!IsIOS169)
        {
            return "UI/" + uiName;
        }
        return "UI_iPhone/" + uiName;
    }

    /// <summary>
    /// 根路径下的prefab路径
    /// </summary>
    /// <param name="uiName"></param>
    /// <returns></returns>
    public static string GetRootPrefabPath(string uiName) {
        if (!IsIOS169)
        {
            return "UI/root_prefab/" + uiName;
        }
        return "UI_iPhone/root_prefab/" + uiName;
    }
                
    public static string GetBattlePrefabPath(string uiName) {
        return "Battle/" + uiName;
    }

    public static string GetFxPrefabPath(string fxName) {
        return "Animations/Particle/" + fxName;
    }

    public static string GetSpriteSheetAnimationPrefabPath(string uiName) {
        return "Animations/Sprite_Sheet/" + uiName;
    }

    /// <summary>
    /// Returns exactly the same path as GetFxPrefabPath.
    /// </summary>
    public static string GetFxWZXPrefabPath(string fxName) {
        return GetFxPrefabPath(fxName);
    }

    public static string GetFontPrefabPath(string fontName) {
        return "Fonts/" + fontName;
    }

    public static string GetSoundFxPath(string soundName) {
        return "Sound/Source/soundfx/" + soundName;
    }

    public static string GetSoundBgPath(string bgName) {
        return "Sound/Source/bg/" + bgName;
    }

    public static string GetPropSoundPath(string bgName) {
        return "Sound/Source/props/" + bgName;
    }

    /// <summary>
    /// 根据地图编号获取地图数据路径
    /// </summary>
    /// <returns></returns>
    public static string GetMapDataPath(int mapNumber) {
        /*File Name*/
        string filename = "Maps/map_" + string.Format("{0:D3}", mapNumber) + "_collection";
        // D3 pads the number to at least three digits. Map 7 gives Maps/map_007_collection and map
        // 1234 gives Maps/map_1234_collection.
        return filename;
    }

    public static string GetSoundMonsterPath(string soundName) {
        return "Sound/Source/monster/" + soundName;
    }

    /// <summary>
    /// 寻找可治疗的怪物
    /// </summary>
    /// <returns></returns>
    public static Monster FindHpRestoreLockMonster() {
        // Returns the owner of the first HpRestoreLockAffix in eventList whose owner is not
        // petrified, cast to Monster. Null comes back when no affix qualifies.
        for(int i=0; i < eventList.Count; i++) {
            HpRestoreLockAffix affix = eventList[i] as HpRestoreLockAffix;
            if(affix != null  && !affix.owner.IsHasDebuffState(ActorDebuffState.ePetrochemical)) {
                return affix.owner as Monster;
            }
        }
        
        return null;
    }

    /// <summary>
    /// 寻找可恢复魔法值的怪物
    /// </summary>
    /// <param name="other">排除怪物</param>
    /// <returns></returns>
    public static Monster FindMpRestoreLockMonster(MonsterBase other) {
        // Same scan for MpRestoreLockAffix, but it also skips affixes whose owner is other,
        // compared by reference.
        for(int i=0; i < eventList.Count; i++) {
            MpRestoreLockAffix affix = eventList[i] as  MpRestoreLockAffix;
            if(affix != null  && (other != affix.owner) && !affix.owner.IsHasDebuffState(ActorDebuffState.ePetrochemical)) {
                return affix.owner as Monster;
            }
        }
        
        return null;
    }

    /// <summary>
    /// 寻找法力之瓶锁定怪物
    /// </summary>
    /// <param name="other">排除怪物</param>
    /// <returns></returns>
    public static Monster FindMbRestoreLockMonster(MonsterBase other) {
        // Same scan for MbRestoreLockAffix, again skipping affixes owned by other and those whose
        // owner is petrified.
        for(int i=0; i < eventList.Count; i++) {
            MbRestoreLockAffix affix = eventList[i] as  MbRestoreLockAffix;
            if(affix != null  && (other != affix.owner) && !affix.owner.IsHasDebuffState(ActorDebuffState.ePetrochemical)) {
                return affix.owner as Monster;
            }
        }
        
        return null;
    }

    /// <summary>
    /// 检查当前是否满足某个场景的评价条件
    /// </summary>
    /// <param name="condition"></param>
    /// <returns></returns>
    public static bool CheckMeetStarGetCondition(SceneStarCondition condition) {
        // Conditions not listed in the switch keep the default false. The kill-all variants read
        // hasKillAllMonsterBeforeLevel, the boss variant also needs isBossBattle and bossDied, and
        // the relive variants ask the current hero, which must exist.
        bool result = false;
        switch (condition) {
            case SceneStarCondition.eUnGetable: {
                result = false;
            }
            break;
            case SceneStarCondition.eReach: {
                result = true;
            }
            break;
            case SceneStarCondition.eKillAllMonsterBefore: {
                result = hasKillAllMonsterBeforeLevel;
            }
            break;
            case SceneStarCondition.eDoNotUseRelive: {
                Hero hero = Hero.GetCurHero();
                result = !hero.HasUsedReliveToken();
            }
            break;
            case SceneStarCondition.eKillAllMonsterAndDoNotUseProp: {
                result = hasKillAllMonsterBeforeLevel && !usedPropBefore;
            }
            break;
            case SceneStarCondition.eKillAllMonsterAndDoNotUseRelive: {
                Hero hero = Hero.GetCurHero();
                result = hasKillAllMonsterBeforeLevel && !hero.HasUsedReliveToken();
            }
            break;
            case SceneStarCondition.eKillCurrentBoss: {
                result = isBossBattle && bossDied && hasKillAllMonsterBeforeLevel;
            }
            break;
            case SceneStarCondition.eNone: {
                result = true;
            }
            break;
        }
        return result;
    }

    /// <summary>
    /// 强制退出并执行退出工作
    /// </summary>
    public static void ForceQuitWork() {
        // Data is stashed while the database connection is still open, before the cloud save,
        // logout and closing the connection. Passing true tells Hero.Stash that this is a forced
        // quit, and afterwards the hero's affixes are removed.
        StashData(true);
        //上传云端
        Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
        Hero.GetCurHero().RemoveAllAffix();
        UserDatabase.Logout();
        DbManagerEx.CloseDBConnection();
    }

    /// <summary>
    /// 游戏窗口暂停时
    /// </summary>
    public static void PauseWork() {
        //工作两部分持久化
        //游戏进度和英雄属性
        StashData();
        //上传云端
        Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
        // Takes the same steps as ForceQuitWork, but without the forced flag and without removing
        // the hero's affixes.
        UserDatabase.Logout();
        DbManagerEx.CloseDBConnection();
    }

    /// <summary>
    /// 保存英雄信息、玩家信息
    /// </summary>
    /// <param name="isForceQuit"></param>
    public static void StashData(bool isForceQuit = false) {
        // Progress is never saved in the tutorial scene.
        if(curSceneType == SceneType.eTutorial) {
            return;
        }

        if (userProperty != null) {
            userProperty.UpdateDataToDb(null, null);
        }

        // A living hero is stashed. For a dead hero the stash is cleared instead, the GamePause
        // pref is set to 0 and the stored current level for jalravikId is set to 0.
        if (Hero.GetCurHero() != null) {
            if (Hero.GetCurHero().state != ActorState.eDied) {
                Hero.GetCurHero().Stash(isForceQuit);
            }else {
                Hero.ResetStash();
                PlayerPrefs.SetInt("GamePause", 0);
                UserPlayInfoAttribute.UpdateCurrentLvl(GameData.jalravikId, 0);
            }
        }
    }
    

    /// <summary>
    /// 根据玩家自己配置获取初始道具配置
    /// </summary>
    /// <returns></returns>
    public static List<PropType> GetInitialPropConfig() {
        List<PropType> types = new List<PropType>();
        // The pref holds comma-separated PropType names. "A,B," gives two entries because empty
        // pieces are skipped. Each name must match a member name exactly, since Enum.Parse is
        // called without ignoring case. A missing or empty pref gives an empty list.
        string typeStr = PlayerPrefs.GetString("OriginPropTypes");
        if(!string.IsNullOrEmpty(typeStr)) {
            string[] typeArr = typeStr.Split(',');
            foreach(string item in typeArr) {
                if (!string.IsNullOrEmpty(item)) {
                    PropType type = (PropType)Enum.Parse(typeof(PropType), item);
                    types.Add(type);
                }
            }
        }
        return types;
    }

    /// <summary>
    /// 获取初始神的类型
    /// </summary>
    /// <returns></returns>
    public static GodType GetInitialGodType() {
        // An empty or missing pref maps to eUnkonw. Otherwise the name that SetInitialGodType
        // stored with ToString is parsed back into the enum.
        string typeStr = PlayerPrefs.GetString("OriginGodType");
        if(string.IsNullOrEmpty(typeStr)) {
            return GodType.eUnkonw;
        }
        return (GodType)Enum.Parse(typeof(GodType), typeStr);
    }

    
    /// <summary>
    /// 设置初始神的类型
    /// </summary>
    /// <returns></returns>
    public static void SetInitialGodType(GodType type) {
        PlayerPrefs.SetString("OriginGodType", type.ToString());
    }

    /// <summary>
    /// 获取当前boss
    /// </summary>
    /// <returns></returns>
    public static Monster GetBossMonster() {
        // Returns the first visible monster of boss level, or null. Only visiableMonsterList is
        // searched.
        foreach(Monster monster in visiableMonsterList) {
            if(monster.monsterLvlType == MonsterLevelType.eBoss) {
                return monster;
            }
        }
        return null;
    }

    /// <summary>
    /// 是否为前置boss层
    /// </summary>
    /// <returns></returns>
    public static bool IsPreBossScene() {
        // True on the floor just before the last one. With 20 floors outside hell mode that is
        // level 19, and with 25 floors in hell mode it is level 24.
        return gameMode == GameMode.eNormal && curSceneType == SceneType.eMain && GetCurrentLevel() == (GetGameMaxFloor() - 1); 
    }

    public static float GetMusicVolume(bool fromProperties) {
        // With true the value is re-read from PlayerPrefs. With false the cached copy is returned,
        // which was loaded when the class started and is updated by SetMusicVolume.
        if(fromProperties) {
            return PlayerPrefs.GetFloat("MusicVolume", 1);
        }
        return mMusicVolume;
    }
    public static void SetMusicVolume(float value) {
        PlayerPrefs.SetFloat("MusicVolume", value);
        mMusicVolume = value;
    }

    public static float GetSoundEffectVolume(bool fromProperties) {
        // Same split as the music volume: true reads PlayerPrefs, false returns the cache kept by
        // SetSoundEffectVolume.
        if(fromProperties) {
            return PlayerPrefs.GetFloat("SoundEffectVolume", 1);
        }
        return mSoundEffectVolume;
    }
    public static void SetSoundEffectVolume(float value) {
        PlayerPrefs.SetFloat("SoundEffectVolume", value);
        mSoundEffectVolume = value;
    }

    protected static void AddShopByType(ShopType type, BonusType bonusType, ref List<BonusAttribute> list, float rate = 0.50f) {
        // A shop is offered only when NpcManager has not already generated it and the rate check
        // passes with the given rate, 0.5 by default. Offering a shop also clears that panel's
        // init flag so the panel is built again.
        if (NpcManager.generatedShopList.IndexOf(type) == -1 && CommonUtils.CheckRate(rate)) {
            switch (type) {
                case ShopType.eEquipShop: {
                    BackpackEquipShopPanel.isInitialed = false;
                }
                break;
                case ShopType.ePropShop: {
                    BackpackPropShopPanel.isInited = false;
                }
                break;
                case ShopType.eSkillShop: {
                    BackpackSkillShopPanel.isInited = false;
                }
                break;
            }
            BonusAttribute attr = new BonusAttribute();
            attr.type = bonusType;
            list.Add(attr);
        }
    }

    /// <summary>
    /// 生成副本之间收益物品
    /// </summary>
    /// <returns></returns>
    public static List<BonusAttribute> GenerateBonusList() {
        // Aims for three entries. Shops come first, the skill shop only when SkillUI reports a
        // usable slot. Remaining places are filled by a five percent rune stone roll and then by
        // random picks from hp, mp and coin.
        int BONUS_COUNT = 3;
        List<BonusAttribute> list = new List<BonusAttribute>();
        if(SkillUI.GetUsableSlot() != null) {
            AddShopByType(ShopType.eSkillShop, BonusType.eSkillShop, ref list, 0.5f);
        }
        AddShopByType(ShopType.ePropShop, BonusType.ePropShop, ref list, 0.5f);
        AddShopByType(ShopType.eEquipShop, BonusType.eEquipShop, ref list, 0.5f);

        int resetCount = BONUS_COUNT - list.Count;
        if(resetCount == 0) {
            return list;
        }


        if(CommonUtils.CheckRate(0.05f)) {
            BonusAttribute runeStoneAttr = new BonusAttribute();
            runeStoneAttr.type = BonusType.eRuneStone;
            runeStoneAttr.val = 1;
            list.Add(runeStoneAttr);
            resetCount--;
            if(resetCount == 0) {
                return list;
            }
        }

        List<BonusAttribute> subList = new List<BonusAttribute>();
        BonusAttribute hpAttr = new BonusAttribute();
        hpAttr.type = BonusType.eHp;
        // Worked values: MaxHp 83 gives ceil(16.6) = 17 hp, MaxMp 30 gives ceil(7.5) = 8 mp, and
        // level 4 gives 10 + 4 = 14 coins.
        hpAttr.val = Mathf.CeilToInt(Hero.GetCurHero().MaxHp * 0.20f);

        subList.Add(hpAttr);

        BonusAttribute mpAttr = new BonusAttribute();
        mpAttr.type = BonusType.eMp;
        mpAttr.val = Mathf.CeilToInt(Hero.GetCurHero().MaxMp * 0.25f);

        subList.Add(mpAttr);

        BonusAttribute coinAttr = new BonusAttribute();
        coinAttr.type = BonusType.eCoin;
        coinAttr.val = 10 + GetCurrentLevel();
        subList.Add(coinAttr);

        // Each pick removes its choice from subList, so no reward repeats. resetCount is at most 3
        // here and subList starts with three entries, so Random.Range always draws from a
        // non-empty list.
        for (int i = 0; i < resetCount; i++) {
            int index = UnityEngine.Random.Range(0, subList.Count);
            BonusAttribute attr = subList[index];
            list.Add(attr);
            subList.Remove(attr);
        }

        return list;
    }

    /// <summary>
    /// 获取当前层石化怪物的数量
    /// </summary>
    /// <returns></returns>
    public static int GetPetrochemicalMonsterCount() {
        int result = 0;
        // Counts petrified monsters among the visible ones only. GetAvailableMonsterList below
        // returns the other visible monsters.
        foreach(Monster monster in visiableMonsterList) {
            if(monster.IsHasDebuffState(ActorDebuffState.ePetrochemical)) {
                result++;
            }
        }
        return result;
    }

    /// <summary>
    /// 设置过卡通
    /// </summary>
    public static bool hasCartoonShowed {
        get {
            // The flag is the presence of a non-empty string. Setting false deletes the key
            // instead of storing false, and the tutorial flag below works the same way.
            var str = PlayerPrefs.GetString("cartoon_showed", null);
            return !string.IsNullOrEmpty(str);
        }
        set {
            if (value) {
                PlayerPrefs.SetString("cartoon_showed", "true");
            } else {
                PlayerPrefs.DeleteKey("cartoon_showed");
            }
        }
    }

    /// <summary>
    /// 教学提示已强制显示(用以禁止画面后续的提示）
    /// </summary>
    public static bool hasTutorialForceShowed {
        get {
            var str = PlayerPrefs.GetString("tutorial_force_showed", null);
            return !string.IsNullOrEmpty(str);
        }
        set {
            if (value) {
                PlayerPrefs.SetString("tutorial_force_showed", "true");
            } else {
                PlayerPrefs.DeleteKey("tutorial_force_showed");
            }
        }
    }

    /// <summary>
    /// 获取当前层可响应的怪物列表(非石化)
    /// </summary>
    /// <returns></returns>
    public static List<Monster> GetAvailableMonsterList() {
        // Builds a new list on each call, so callers may change it without touching
        // visiableMonsterList.
        List<Monster> monsterList = new List<Monster>();
        foreach(Monster monster in visiableMonsterList) {
            if(!monster.IsHasDebuffState(ActorDebuffState.ePetrochemical)) {
                monsterList.Add(monster);
            }
        }
        return monsterList;
    }

    /// <summary>
    /// 游戏券价格计算优惠百分比
    /// </summary>
    /// <param name="price"></param>
    /// <returns></returns>
    public static int GetOffPrice(int price) {
        Debug.Log("equip init price => " + price);
        // While isBanCarryover is set no discount applies. A price of 100 with extraPriceOffRate
        // 0.15 gives floor(85) = 85, and 99 with a rate of 0.5 gives floor(49.5) = 49.
        float offFactor =  isBanCarryover ? 0 : extraPriceOffRate;
        price = Mathf.FloorToInt(price * (1 - offFactor));
        CommonUtils.ClampMinimum2Int(ref price, 1);
        return price;
    }

    /// <summary>
    /// 初始化UI国际化
    /// </summary>
    public static void InitUILocalization() {
        // The language enum's integer value indexes GameMacro.languageName, so that array must
        // follow the enum's order.
        Localization.language = GameMacro.languageName[(int)RuneStoneConfig.GetInstance().language];
    }

    public static void InitLocalizationMap() {
        string lan = GameMacro.languageName[(int)RuneStoneConfig.GetInstance().language];
        // The table is loaded only once. ReInitWork nulls the map so that a language change loads
        // the new table.
        if (localizationDBMap == null) {
            localizationDBMap = CSVFileHelper.GetLanguage(lan);
        }
    }

    public static void InitConfigMap() {
        if (configMap == null) {
            configMap = ConfigHelper.GetConfigMap("config");
        }
    }

    public static int GetGameMaxFloor() {
        if(sceneMode == SceneMode.eHell) {
            return 25;
        }
        return 20;
    }

    public static void CheckSceneMode() {
        switch(sceneMode) {
            case SceneMode.eNormal: {
                // Writes the score factor that GameOverUI uses for the mode: 0.5, 1 or 2. Any
                // other mode leaves the previous value in place.
                GameOverUI.sceneModeFactor = 0.5f;
            }
            break;
            case SceneMode.eNightmare: {
                GameOverUI.sceneModeFactor = 1f;
            }
            break;
            case SceneMode.eHell: {
                GameOverUI.sceneModeFactor = 2f;
            }
            break;
        }
    }

    public static bool FirstWorshipGodTipShowed {
        get {
            return PlayerPrefs.GetInt("first_worship_god", 0) != 0;
        }
        set {
            // Stored as 1 or 0, and any nonzero stored value reads as true.
            PlayerPrefs.SetInt("first_worship_god", value ? 1 : 0);
        }
    }

    /// <summary>
    /// 通关检测， 仅供steam成就检测用
    /// </summary>
    /// <returns></returns>
    public static bool CheckGamePass() {
        //NORMAL 通关
        int adKilledCounts = PlayerPrefs.GetInt("AdKilledCounts", 0);
        // True if any of the three kill counters in PlayerPrefs is above zero.
        int wiKilledCounts = PlayerPrefs.GetInt("WiKilledCounts", 0);
        int waKilledCounts = PlayerPrefs.GetInt("WaKilledCounts", 0);

        return adKilledCounts > 0 || wiKilledCounts > 0 || waKilledCounts > 0;
    }

    /// <summary>
    /// 检查boss成就等奖励
    /// </summary>
    public static void CheckBossRewards() {
        if (gameMode == GameMode.eNormal) {
            // This achievement needs normal mode, at least one generated sub scene, and every
            // generated sub scene cleared. For example, 3 of 3 qualifies, but 2 of 3 and 0 of 0 do
            // not.
            if (SubScene.clearCounts == SubScene.generateCounts && SubScene.clearCounts > 0) {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH83);
            }
        }

        //英雄击杀成就
        switch (Hero.GetCurHero().heroType) {
            // Unlocks one achievement per hero type. Types not listed here unlock nothing.
            case HeroType.eAdventurer: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH13);
            }
            break;
            case HeroType.eWitch: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH14);
            }
            break;
            case HeroType.eVampire: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH15);
            }
            break;
            case HeroType.eDruid: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH84);
            }
            break;
            case HeroType.ePaladin: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH85);
            }
            break;
            case HeroType.eCook: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH86);
            }
            break;
            case HeroType.eDragonMen: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH96);
            }
            break;
            case HeroType.eSuccubus: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH97);
            }
            break;
            case HeroType.eMorte: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH98);
            }
            break;
            case HeroType.eCollector: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH99);
            }
            break;
        }

        //征服成就
        switch (selectedConquer) {
            // Only the conquer chosen for this run counts. eUnknow and unlisted types unlock
            // nothing here.
            case ConquerType.eLucky: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH87);
            }
            break;
            case ConquerType.eBanCarryover: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH88);
            }
            break;
            case ConquerType.eBanAuxiliary: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH89);
            }
            break;
            case ConquerType.eBanGodRef: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH90);
            }
            break;
            case ConquerType.eBanMagicDrop: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH91);
            }
            break;
            case ConquerType.eAtkUpAndLifeRefDown: {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH92);
            }
            break;
        }

        // Both modes are unlocked on every call, whatever hero or conquer applied, before the
        // cloud save.
        ConquerManager.UnlockByType(ConquerType.eInfiniteMode);
        ConquerManager.UnlockByType(ConquerType.eDownthrowMode);

        //steam云端保存
        Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
    }

    /// <summary>
    /// 后续解除设置信息
    /// </summary>
    public static void DBLoadWorkAll() {
        //神信息
        godMap = GodAttribute.GetGodMap();
        //用户属性
        userProperty = UserPropertyAttribute.GetUserProperty(jalravikId);

        //关卡评価信息
        starList = UserStarsAttribute.GetByUserId(jalravikId);

        //征服等级信息
        conquerBaseMap = ConquerAttribute.GetConquerMap();
    }

    /// <summary>
    /// *首次读写数据库初始化工作
    /// </summary>
    public static void DBLoadWorkFirst(bool isLoadAll=true) {
        // Loads base tables, carry-over data and buff and debuff info; the info maps are read only
        // while they are null. With the default isLoadAll, DBLoadWorkAll then reloads god, user,
        // star and conquer data every time, without a null check.
        DataFactory.GetLocalizationTable();
        HeroDatabase.GetHeroBaseTable();
        EquipDatabase.GetEquipBaseTable();
        DataFactory.GetPropsTable();

        //携带物品信息
        CarryOverFactory.InitCarryOver();

        //继承类型，普通怪物基础属性
        if (buffAttrInfos == null) {
            buffAttrInfos = BuffInfoAttribute.GetInfoList();
        }

        if (debuffAttrInfos == null) {
            debuffAttrInfos = DebuffInfoAttribute.GetInfoList();
        }

        if (isLoadAll) {
            DBLoadWorkAll();
        }
    }

    /// <summary>
    ///  之后数据库初始化工作
    /// </summary>
    public static void DBLoadWorkLast(bool isLoadAll=true) {
        //怪物属性部分读取词缀信息
        MonsterDatabase.GetMonsterAffixMap();
        //怪物信息表初始化
        MonsterDatabase.GetMonsterBaseMap();

        //陷阱信息
        if (trapBaseMap == null) {
            trapBaseMap = TrapAttribute.GetTrapMap();
        }

        //辅助道具信息
        if (auxiliaryBaseMap == null) {
            auxiliaryBaseMap = AuxiliaryAttribute.GetAuxiliaryMap();
        }

        //地形信息
        if (terrainBaseMap == null) {
            terrainBaseMap = TerrainAttribute.GetTerrainMap();
        }

        // As in DBLoadWorkFirst, the trap, auxiliary and terrain maps load only while null.
        // DBLoadWorkAll runs again whenever isLoadAll is true, so InitWork refreshes the user data
        // on each call.
        if (isLoadAll) {
            DBLoadWorkAll();
        }
    }

    /// <summary>
    /// 国际化是否为默认方案
    /// </summary>
    public static bool IsDefalutLanguageChecked {
        get {
            return PlayerPrefs.GetInt("IsDefalutLanuageChecked", 0) != 0 ? true : false;
        }
        set {
            PlayerPrefs.SetInt("IsDefalutLanuageChecked", value ? 1 : 0);
        }
    }

    /// <summary>
    /// 从本地缓冲文件中获取控制类型
    /// </summary>
    /// <returns></returns>
    public static UIControlType UIControlTypeFromLocal {
        get {
            // Gives the enum value 0 when nothing is stored.
            return (UIControlType)PlayerPrefs.GetInt("UIControlType", 0);
        }
        set {
            PlayerPrefs.SetInt("UIControlType", (int)value);
        }
    }

    /// <summary>
    /// Kept apart from the stored pref. It starts at eMouse and changes only through
    /// ChangeUIControlType, which writes both this field and the pref.
    /// </summary>
    private static UIControlType mUIControlType = UIControlType.eMouse;

    public static void ChangeUIControlType(UIControlType newType) {
        mUIControlType = newType;
        UIControlTypeFromLocal = newType;

        // The joystick type hides the cursor, and every other type shows it.
        if(newType == UIControlType.eJoyStick) {
            Cursor.visible = false;
        } else {
            Cursor.visible = true;
        }
    }

    public static UIControlType GetUIControlType() {
        return mUIControlType;
    }

    /// <summary>
    /// 检测默认语言并更新游戏设置
    /// </summary>
    public static void CheckDefalutLanguage() {
        LanguageType lanType = LanguageType.eEn;
        // All three Chinese variants map to eChs, and any system language not listed falls back to
        // eEn. Both the default language and the current config language are set.
        switch (Application.systemLanguage) {
            case SystemLanguage.ChineseSimplified: {
                lanType = LanguageType.eChs;
            }
            break;
            case SystemLanguage.ChineseTraditional: {
                lanType = LanguageType.eChs;
            }
            break;
            case SystemLanguage.Chinese: {
                lanType = LanguageType.eChs;
            }
            break;
            case SystemLanguage.English: {
                lanType = LanguageType.eEn;
            }
            break;
            case SystemLanguage.German: {
                lanType = LanguageType.eGer;
            }
            break;
            case SystemLanguage.Japanese: {
                lanType = LanguageType.eJap;
            }
            break;
            case SystemLanguage.French: {
                lanType = LanguageType.eFr;
            }
            break;
            case SystemLanguage.Spanish: {
                lanType = LanguageType.eSpa;
            }
            break;
            case SystemLanguage.Portuguese: {
                lanType = LanguageType.ePor;
            }
            break;
            case SystemLanguage.Russian: {
                lanType = LanguageType.eRus;
            }
            break;
        }
        RuneStoneConfig.DefaultLanguageType = lanType;
        RuneStoneConfig.GetInstance().language = lanType;
    }

    /// <summary>
    /// 关联游戏配置的数据都需要重置
    /// </summary>
    protected static void ReInitWork() {
        // Open loading screens are closed unless the loaded scene is the logo or the main scene.
        if(Application.loadedLevelName != GetGameLogoLevelName() && Application.loadedLevelName != GetMainLevelName()) {
            Loading.QuitAll();
        }

        //数据重置
        localizationMap = null;
        localizationDBMap = null;

        // Nulling these maps makes the null-guarded loads in DBLoadWorkFirst and DBLoadWorkLast
        // read them again on their next call. Localization is rebuilt right away below.
        heroBaseList = null;
        equipBaseMap = null;
        propMap = null;

        buffAttrInfos = null;
        debuffAttrInfos = null;

        monsterBaseMap = null;
        bossMonsterBaseMap = null;
        eliteMonsterBaseMap = null;
        monsterAffixMap = null;

        trapBaseMap = null;
        auxiliaryBaseMap = null;
        terrainBaseMap = null;

        //静态数据读取
        InitUILocalization();
        InitLocalizationMap();
    }

    /// <summary>
    /// 切换语言方案
    /// </summary>
    public static void ChangeLanguage(LanguageType type) {
        //自动封底logo层， 等待完成后切换
        Loading.GotoMainScene(()=> {
            // Runs inside the callback handed to Loading.GotoMainScene. The language is set first
            // so that the restore calls and ReInitWork below see the new language, and preloading
            // starts last.
            RuneStoneConfig.DefaultLanguageType = type;
            RuneStoneConfig.GetInstance().language = type;

            //背包界面重置
            if (BackpackInit.GetInstance() != null) {
                BackpackInit.Instance.Close( false);
                //背包UI的各种Title国际化
                UILocalization.DoRestore(BackpackInit.Instance.transform, type);
            }

            //对话国际化
            if (CommonTooltip.GetInstance() != null) {
                UILocalization.DoRestore(CommonTooltip.GetInstance().toast.transform, type);
            }

            ReInitWork();

            //异步预加载
            AsyncLoader.StartLoad(true);
        });
    }

    /// <summary>
    /// 检查当前语言方案一致性
    /// </summary>
    /// <param name="language"></param>
    /// <returns></returns>
    public static bool CheckCurrentLanguage(LanguageType language) {
        return RuneStoneConfig.GetInstance().language == language;
    }

    /// <summary>
    /// 云端加载
    /// </summary>
    public static void LoadCloudData() {
        //自动封底logo层， 等待完成后切换
        Loading.GotoMainScene(()=> {
            // Empty content skips everything. Decrypt or parse errors are logged and leave data
            // null, and the finally block applies cloud data only when an object was produced. In
            // that case it updates the config, closes the backpack, reinitialises the cached
            // tables and starts an asynchronous load with the new data.
            string content = iCloudHelper.LoadiCloudFile();
            if(!string.IsNullOrEmpty(content)) {
                CloudData data = null;
                try {
                    //解密操作
                    content = CommonUtils.DecryptData(content);
                    data = CloudData.ParseToObject(content);
                } catch(Exception e) {
                    Debug.Log("LoadCloudData decrypt error => " + e.Message);
                } finally {
                    if (data != null) {
                        SteamWork.cloudData = data;
                        SteamWork.cloudData.UpdateConfigDataFromCloud();
                        
                        //背包界面重置
                        if (BackpackInit.GetInstance() != null) {
                            BackpackInit.Instance.Close(false);
                        }
                        
                        ReInitWork();
                        AsyncLoader.isUpdateWork = true;
                        AsyncLoader.cloudData = SteamWork.cloudData;

                        //异步预加载
                        AsyncLoader.StartLoad(false);
                    }
                }
            }
        });
    }
    /// <summary>
    /// 上传云端
    /// </summary>
    public static void UploadCloudData() {
        // Reads the local file through iCloudHelper and hands its content straight back to
        // iCloudHelper for saving.
        iCloudHelper.SaveiCloudFile(iCloudHelper.LoadLocalFile());
    }
}
