/// <summary>
/// 行动顺序
/// </summary>
public enum ActionSquence
{
    /// <summary>
    /// Zero is the default value, so an unset order reads as unknown, not first.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 先手
    /// </summary>
    eFirst,

    /// <summary>
    /// 后手
    /// </summary>
    eLast,

    eMax,
}
