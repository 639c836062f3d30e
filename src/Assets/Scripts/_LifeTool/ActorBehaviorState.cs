/// <summary>
/// 角色行为状态
/// </summary>
public enum ActorBehaviorState
{
    /// <summary>
    /// Zero is the default; the eight states take 1 to 8 in declared order.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 不活动
    /// </summary>
    eInActive,

    /// <summary>
    /// 不能伤害
    /// </summary>
    eCanNotHurt,

    /// <summary>
    /// 不能被伤害
    /// </summary>
    eCanNotBeHurted,

    /// <summary>
    /// Hp不能恢复
    /// </summary>
    eHpCanNotBeRestored,

    /// <summary>
    /// Mp不能恢复
    /// </summary>
    eMpCanNotBeRestored,

    /// <summary>
    /// 攻击力不能提升
    /// </summary>
    eAtkCanNotBeUp,

    /// <summary>
    /// 禁止攻击
    /// </summary>
    eBanAttack,

    /// <summary>
    /// 无法格挡
    /// </summary>
    eUnblock,

    /// <summary>
    /// eMax is 9; new states go before it so it stays one past the last.
    /// </summary>
    eMax,
}
