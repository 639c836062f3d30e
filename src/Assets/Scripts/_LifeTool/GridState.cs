/// <summary>
/// 格子状态
/// </summary>
public enum GridState
{
    eUnknow = 0,

    /// <summary>
    /// 强制格子
    /// </summary>
    eMask,

    /// <summary>
    /// 不可行走格子
    /// </summary>
    eBlock,

    /// <summary>
    /// 可行走格子
    /// </summary>
    eUnblock,

    /// <summary>
    /// 空格子
    /// </summary>
    eFree,

    /// <summary>
    /// eMax is 5; eMask is 1 through eFree at 4.
    /// </summary>
    eMax,
}
