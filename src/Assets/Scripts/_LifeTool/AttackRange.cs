/*
 * 攻击范围
*/
public enum AttackRange
{
    /// <summary>
    /// Zero is the default; eClose is 1 and eRemote 2.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 近战
    /// </summary>
    eClose,

    /// <summary>
    /// 远程
    /// </summary>
    eRemote,

    eMax,
}
