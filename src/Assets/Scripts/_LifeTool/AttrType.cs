/// <summary>
/// 基础属性类型
/// </summary>
public enum AttrType
{
    /// <summary>
    /// Declared order gives eIntelligence 3 and eDex 4, the reverse of BackpackAttrType.
    /// </summary>
    eUnknow = 0,

    eStrength,

    eStamina,

    eIntelligence,

    eDex,

    eMax,
}
