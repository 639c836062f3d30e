public enum EquipClassType
{
    eUnknow = 0,

    /// <summary>
    /// 挥砍类
    /// </summary>
    eSwingClass,

    /// <summary>
    /// 突刺类
    /// </summary>
    eJabClass,

    /// <summary>
    /// 魔法类
    /// </summary>
    eRodClass,

    /// <summary>
    /// 一般远程
    /// </summary>
    eGeneralRemoteClass,

    /// <summary>
    /// 盾牌类
    /// </summary>
    eDressedClass,

    /// <summary>
    /// 副手类装备
    /// </summary>
    eHelpHandClass,

    /// <summary>
    /// 装饰类装备
    /// </summary>
    eDecorateClass,

    /// <summary>
    /// eMax is 8; eSimple follows it as 9, so ranges bounded by eMax exclude it.
    /// </summary>
    eMax,
    /// <summary>
    /// 普通 (default before the table sets it)
    /// </summary>
    eSimple,
}
