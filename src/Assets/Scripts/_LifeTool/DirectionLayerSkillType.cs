/// <summary>
/// 指向层技能类型
/// </summary>
public enum DirectionLayerSkillType
{
    /// <summary>
    /// eNone is 0, so it is the default for unset fields.
    /// </summary>
    eNone,

    eProp,

    eSkill,
}
