// 怪物被动技能

public enum MonsterPassiveSkillType
{
    eUnknow = 0,

    /// <summary>
    /// 共享生命
    /// </summary>
    eShareLife,

    /// <summary>
    /// 强大
    /// </summary>
    ePowerEnhance,

    /// <summary>
    /// 全出击
    /// </summary>
    eAllAppear,

    /// <summary>
    /// eMax is 4; passive skills take 1 to 3.
    /// </summary>
    eMax
}
