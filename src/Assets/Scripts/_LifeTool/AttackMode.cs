/*
 * 攻击模式
*/
public enum AttackMode
{
    eUnknow = 0,

    /// <summary>
    /// 物理攻击
    /// </summary>
    ePhysicalAttack,

    /// <summary>
    /// 魔法攻击
    /// </summary>
    eMagicAttack,

    /// <summary>
    /// eMax is 3; the two modes are 1 and 2.
    /// </summary>
    eMax,
}
