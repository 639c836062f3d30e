/// <summary>
/// 魔法攻击类型
/// </summary>
public enum MagicType
{
    eUnknow = 0,

    eFire,

    eFrost,

    ePoison,

    eThunder,

    /// <summary>
    /// eMax is 5; eReserved follows it as 6, outside the elements 1 to 4.
    /// </summary>
    eMax,
    /// <summary>
    /// 入库时随机一种元素
    /// </summary>
    eReserved,
}
