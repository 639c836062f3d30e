/// <summary>
/// 被攻击状态
/// </summary>
public enum BeAttackStatusType
{
    /// <summary>
    /// Zero is the default; the six statuses take 1 to 6, and eMax is 7.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 物理伤害命中
    /// </summary>
    ePhysicalHit,

    /// <summary>
    /// 魔法伤害命中
    /// </summary>
    eMagicalHit,

    /// <summary>
    /// 护甲减免
    /// </summary>
    eArmor,

    /// <summary>
    /// 闪避
    /// </summary>
    eDodge,

    /// <summary>
    /// 格挡
    /// </summary>
    eBlock,

    /// <summary>
    /// 伤害免疫
    /// </summary>
    eImmune,

    eMax
}
