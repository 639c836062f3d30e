/// <summary>
/// 被动技能类型
/// </summary>
public enum PassiveSkillType
{
    /// <summary>
    /// eUnknow is 0 and each later member counts up by one, so member order fixes every value.
    /// </summary>
    eUnknow,

    eBloodEnhance,

    eLifeRestore,

    eLifeRestoreByRate,

    eManaRestore,

    eTrapClean,

    eTrapMark,

    eWitchDmgEnhance,

    eSoulMaxUp,

    eRestoreHpByUseProp,

    eBloodGift,

    eRestoreArmor,

    eDmg2Hp,

    eAtkUpBySkull,
}
