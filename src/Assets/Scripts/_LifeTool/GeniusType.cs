/// <summary>
///  天赋属性类型
/// </summary>
public enum GeniusType
{
    eUnknow = 0,

    /// <summary>
    /// 攻击
    /// </summary>
    eAttack,

    /// <summary>
    /// 生存
    /// </summary>
    eSurvival,

    /// <summary>
    /// 魔法
    /// </summary>
    eMagic,

    /// <summary>
    /// 冒险
    /// </summary>
    eAdventure,

    /// <summary>
    /// eMax is 5; the branch order matches the blocks in GeniusSubType.
    /// </summary>
    eMax
}
