/// <summary>
/// 装备自动技能类型
/// </summary>
public enum EquipAutoSkillType
{
    eUnknow = 0,

    /// <summary>
    /// 隐身术
    /// </summary>
    eInvisible,

    /// <summary>
    /// 小治疗术
    /// </summary>
    eRestoreHp,

    /// <summary>
    /// eMax is 3; eInvisible is 1 and eRestoreHp 2.
    /// </summary>
    eMax,
}
