/*
 * 装备品质类型
*/
public enum EquipQuality
{
    eUnknow = 0,

    /// <summary>
    /// 普通
    /// </summary>
    eNormal = 1,

    /// <summary>
    /// 魔法
    /// </summary>
    eMagic,

    /// <summary>
    /// 稀有
    /// </summary>
    eRare,

    /// <summary>
    /// 唯一
    /// </summary>
    eUnique,

    /// <summary>
    /// eMax is 5; eNormal is 1 through eUnique at 4.
    /// </summary>
    eMax,
}
