/// <summary>
/// 增益类型
/// </summary>
public enum BuffType
{
    /// <summary>
    /// Zero is the default, so an unset type is neither buff nor debuff.
    /// </summary>
    eUnknow = 0,

    eBuff,

    eDebuff,

    eMax,
}
