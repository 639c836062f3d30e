/*
 * Builds a new passive affix object for a hero passive-skill type on each call, and every listed
 * case builds a different class. Any type without a case returns null, so callers must check the
 * result.
 */
using UnityEngine;

public class HeroPassiveSkillFactory
{
    public static AffixSkillBase GenerateByType(PassiveSkillType type)
    {
        AffixSkillBase result = null;
        switch (type)
        {
            case PassiveSkillType.eBloodEnhance:
                result = new HeroBloodEnhanceSkill();
                break;
            // eLifeRestore and eLifeRestoreByRate build two different classes.
            case PassiveSkillType.eLifeRestore:
                result = new HeroLifeRestoreSkill();
                break;
            case PassiveSkillType.eLifeRestoreByRate:
                result = new HeroLifeRestoreByRateSkill();
                break;
            case PassiveSkillType.eManaRestore:
                result = new HeroManaRestoreSkill();
                break;
            case PassiveSkillType.eTrapClean:
                result = new HeroTrapCleanSkill();
                break;
            case PassiveSkillType.eTrapMark:
                result = new HeroTrapMarkSkill();
                break;
            case PassiveSkillType.eWitchDmgEnhance:
                result = new HeroWitchDmgEnhanceSkill();
                break;
            case PassiveSkillType.eSoulMaxUp:
                result = new HeroSoulMaxUpSkill();
                break;
            case PassiveSkillType.eRestoreHpByUseProp:
                // The class is spelled HeroResotreHpByUsePropSkill, so search for that spelling
                // rather than the enum's.
                result = new HeroResotreHpByUsePropSkill();
                break;
            case PassiveSkillType.eBloodGift:
                result = new HeroBloodGiftSkill();
                break;
            case PassiveSkillType.eRestoreArmor:
                result = new HeroRestoreArmorSkill();
                break;
            // eDmg2Hp builds HeroLifeRestoreByBeAttackedSkill, whose name does not follow the
            // enum. This differs from SkillType.eDmg2Hp, which builds HeroDmg2HpSkill.
            case PassiveSkillType.eDmg2Hp:
                result = new HeroLifeRestoreByBeAttackedSkill();
                break;
            case PassiveSkillType.eAtkUpBySkull:
                result = new HeroAtkUpBySkullSkill();
                break;
        }
        return result;
    }
}
