/// <summary>
/// 挑战类型
/// </summary>
public enum ConquerType
{
    eUnknow = 0,

    eInfiniteMode,

    eDownthrowMode,

    eLucky,

    eBanCarryover,

    eBanAuxiliary,

    eBanGodRef,

    eFasterThanTime,

    eBanMagicDrop,

    eAtkUpAndLifeRefDown,

    eCoinBoost,

    eRunestoneBoost,

    /// <summary>
    /// eMax is 12, one past eRunestoneBoost.
    /// </summary>
    eMax,

    /// <summary>
    /// eNone and eNull both equal eUnknow (0), so all three names denote one value.
    /// </summary>
    eNone = eUnknow,

    eNull = eUnknow,
}
