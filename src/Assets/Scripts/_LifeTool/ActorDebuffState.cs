/// <summary>
/// 负面状态
/// </summary>
public enum ActorDebuffState
{
    eUnknow = 0,

    /// <summary>
    /// eStun is 1 and eIgnoreMiss 23; inserting a member shifts every later value and eMax.
    /// </summary>
    eStun,

    ePoison,

    eBleed,

    eFrost,

    eSheep,

    /// <summary>
    /// 降低护甲
    /// </summary>
    eArmorSunder,

    /// <summary>
    /// 降低魔抗
    /// </summary>
    eResistSunder,

    /// <summary>
    /// 受到伤害上升
    /// </summary>
    eHurtEnhance,

    /// <summary>
    /// 减少护甲呼唤
    /// </summary>
    eArmorSunderCall,

    /// <summary>
    /// 减少魔抗呼唤
    /// </summary>
    eResistSunderCall,

    /// <summary>
    /// 伏击
    /// </summary>
    eTakeAdvantage,

    eAtkDown,

    eSleep,

    ePetrochemical,

    eForceBeHurted,

    eHpDown,

    eSlience,

    eAllAffixLose,

    eEtch,

    eCurse,

    eWeaken,

    eAtkSunder,

    eIgnoreMiss,

    /// <summary>
    /// eMax is 24, one past eIgnoreMiss.
    /// </summary>
    eMax,
}
