/// <summary>
/// Before is 0, so an unset value plays the effect on the attacker.
/// </summary>
public enum FxAdjustType
{
    /// <summary>
    /// 攻击方播放特效
    /// </summary>
    Before,

    /// <summary>
    /// 被攻击方播放特效
    /// </summary>
    After
}
