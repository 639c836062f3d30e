/// <summary>
/// 门类型
/// </summary>
public enum DoorType
{
    /// <summary>
    /// Zero is the default; eEntry is 1 and eExit 2.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 入口
    /// </summary>
    eEntry,

    /// <summary>
    /// 出口
    /// </summary>
    eExit,

    eMax,
}
