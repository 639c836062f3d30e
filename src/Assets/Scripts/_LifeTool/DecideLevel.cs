/// <summary>
/// 判定等级
/// </summary>
public enum DecideLevel
{
    eUnknow = 0,

    /// <summary>
    /// eLow is 1, eMiddle 2 and eHigh 3, so comparisons follow declared order.
    /// </summary>
    eLow,

    eMiddle,

    eHigh,

    eMax,
}
