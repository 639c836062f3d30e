/// <summary>
/// 怪物等级类型
/// </summary>
public enum MonsterLevelType
{
    eUnknow = 0,

    /// <summary>
    /// 小怪
    /// </summary>
    eNormal,

    /// <summary>
    /// 精英
    /// </summary>
    eElite,

    /// <summary>
    /// Boss
    /// </summary>
    eBoss,

    /// <summary>
    /// 子怪
    /// </summary>
    eSubMonster,

    /// <summary>
    /// eSubMonster is 4, above eBoss at 3, so value comparisons rank it highest.
    /// </summary>
    eMax
}
