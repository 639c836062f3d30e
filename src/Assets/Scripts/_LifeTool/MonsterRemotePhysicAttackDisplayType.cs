/// <summary>
/// 远程物理攻击类型
/// </summary>
public enum MonsterRemotePhysicAttackDisplayType
{
    /// <summary>
    /// eAxe is explicitly 0, so it is the default display.
    /// </summary>
    eAxe = 0,

    eArrow,

    eMace,
}
