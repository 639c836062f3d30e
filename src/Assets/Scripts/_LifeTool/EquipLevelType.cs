/*
 * 装备品质类型
*/
public enum EquipLevelType
{
    eUnknow = 0,

    /// <summary>
    /// 普通
    /// </summary>
    eNormal = 1,

    /// <summary>
    /// 稀有（强化）
    /// </summary>
    eExceptional,

    /// <summary>
    /// 精英
    /// </summary>
    eElite,

    /// <summary>
    /// eMax is 4; eElite is 3, after eExceptional at 2.
    /// </summary>
    eMax,
}
