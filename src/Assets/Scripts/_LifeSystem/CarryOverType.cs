/// <summary>
/// 继承类型
/// </summary>
public enum CarryOverType
{
    /// <summary>
    /// Zero is the default for an unset field; eHp is 1, and the rest follow declared order.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 血量
    /// </summary>
    eHp,

    /// <summary>
    /// 魔力
    /// </summary>
    eMp,

    /// <summary>
    /// 经验
    /// </summary>
    eExp,

    /// <summary>
    /// 价格
    /// </summary>
    ePrice,

    eSoulCost,

    /// <summary>
    /// 幸运
    /// </summary>
    eLucky,

    /// <summary>
    /// 金币
    /// </summary>
    eCoin,

    /// <summary>
    /// 紫色血瓶
    /// </summary>
    eBlood,

    /// <summary>
    /// 紫色灵魂
    /// </summary>
    eSoul,

    /// <summary>
    /// 陷阱伤害免疫
    /// </summary>
    eTrapImmue,

    /// <summary>
    /// 卡片
    /// </summary>
    eRuneStone,

    /// <summary>
    /// 法力值
    /// </summary>
    eMagic,

    /// <summary>
    /// eMax equals 13, one past the last real member eMagic.
    /// </summary>
    eMax,
};
