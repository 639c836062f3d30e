/// <summary>
/// 事件触发条件 (names are the keys of the Lua EventState table and event_cond_templete.type)
/// </summary>
public enum QuestEventCondType
{
    eNone = 0,

    eUnknow,

    eIsDisplayByEnter,

    eIsLevelCleared,

    eKillMonster,

    eKillOgre,

    eHasRuneStone,

    eHasChain,

    eHasEyeOfDead,

    eHasOldDiary,

    eHasPawPrintOfWolf,

    eHeroAdventurer,

    eHeroAdventurerOrVampire,

    eHeroAdventurerOrWitchOrVampire,

    eHeroVampire,

    eHeroWitch,

    eAdventurerHasKilledBoss,

    eVampireHasKilldBoss,

    eWitchHasKilledBoss,

    eGodOfCombat,

    eGodOfContract,

    eGodOfCure,

    eGodOfDesolation,

    eGodOfEvil,

    eGodOfGoblin,

    eGodOfMagic,

    eGodOfRevenge,

    eGodOfRock,

    eFindWitchBody_GT_3,

    eNothingHappend_GT_20,

    eIsSatiGod,

    eBetrayalGod_GT_1,

    eBetrayalGod_GT_2,

    eRuneStone_GT_1,

    eNecAppear,

    eLearnedManySkill,

    eSubTaskOfResetMan,

    /// <summary>
    /// 楼层区间 e<X>_<min>_<max>: DiabloScene.CheckConds reads 63..108 as floor ranges
    /// </summary>
    eFloor_1_5 = 63,

    eFloor_6_10,

    eFloor_11_15,

    eFloor_16_20,

    eFloor_21_25,

    eFloor_1_10,

    eFloor_11_20,

    eFloor_1_20,

    eMax,
}
