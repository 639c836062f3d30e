/*
 * 子装备类型
*/
public enum EquipSubType
{
    /// <summary>
    /// eSword is 1 through eAmulet at 19; eMax is 20.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 剑
    /// </summary>
    eSword = 1,

    /// <summary>
    /// 弓
    /// </summary>
    eBow,

    /// <summary>
    /// 弩弓
    /// </summary>
    eCbow,

    /// <summary>
    /// 斧头
    /// </summary>
    eAxe,

    /// <summary>
    /// 锤
    /// </summary>
    eMace,

    /// <summary>
    /// 钩子
    /// </summary>
    eClaw,

    /// <summary>
    /// 匕首
    /// </summary>
    eDag,

    /// <summary>
    /// 杖
    /// </summary>
    eRod,

    /// <summary>
    /// 权杖
    /// </summary>
    eWand,

    /// <summary>
    /// 法器
    /// </summary>
    eImplement,

    /// <summary>
    /// 帽子
    /// </summary>
    eHelmet,

    /// <summary>
    /// 上衣
    /// </summary>
    eCoat,

    /// <summary>
    /// 手套
    /// </summary>
    eGlove,

    /// <summary>
    /// 鞋子
    /// </summary>
    eShoe,

    /// <summary>
    /// 腰带
    /// </summary>
    eWaistBand,

    /// <summary>
    /// 盾牌
    /// </summary>
    eShield,

    /// <summary>
    /// 戒指
    /// </summary>
    eRing,

    /// <summary>
    /// 项链
    /// </summary>
    eNecklace,

    /// <summary>
    /// 护身符
    /// </summary>
    eAmulet,

    /// <summary>
    /// eRing 17 and eNecklace 18 here differ from eRing 4 and eNecklace 11 in EquipSlot, so the two
    /// enums don't cast into each other.
    /// </summary>
    eMax,

}
