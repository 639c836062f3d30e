/*
 * Builds a new skill object for an equipment manual-skill type on each call, so returned objects
 * never share per-use flags such as isUsed. The four elemental types share EquipElementalSkill and
 * differ only by the MagicType passed in. A type with no case leaves the result null, so callers
 * must check it before use.
 */
using UnityEngine;

public class EquipSkillFactory
{
    public static SkillBase GenerateByType(EquipManualSkillType type)
    {
        SkillBase result = null;
        switch (type)
        {
            case EquipManualSkillType.eDodge:
                result = new EquipDodgeSkill();
                break;
            case EquipManualSkillType.eDefend:
                result = new EquipDefendSkill();
                break;
            case EquipManualSkillType.eTreat:
                result = new EquipTreatSkill();
                break;
            case EquipManualSkillType.eTreatPlus:
                result = new EquipTreatPlusSkill();
                break;
            case EquipManualSkillType.eCurse:
                result = new EquipCurseSkill();
                break;
            // eFire, eFrost, eThunder and ePoison each pass their matching MagicType, which the
            // skill later pushes as the owner's attack mode.
            case EquipManualSkillType.eFire:
                result = new EquipElementalSkill(MagicType.eFire);
                break;
            case EquipManualSkillType.eFrost:
                result = new EquipElementalSkill(MagicType.eFrost);
                break;
            case EquipManualSkillType.eThunder:
                result = new EquipElementalSkill(MagicType.eThunder);
                break;
            case EquipManualSkillType.ePoison:
                result = new EquipElementalSkill(MagicType.ePoison);
                break;
            case EquipManualSkillType.eHit:
                result = new EquipHitSkill();
                break;
            case EquipManualSkillType.eHpToMp:
                // eHpToMp and eMpToHp map to separate classes that differ in which resource they
                // spend and which full check skips targeting.
                result = new EquipHptoMpSkill();
                break;
            case EquipManualSkillType.eMpToHp:
                result = new EquipMpToHpSkill();
                break;
            case EquipManualSkillType.eResistEnhance:
                result = new EquipResistEnhanceSkill();
                break;
            case EquipManualSkillType.eSunderArmor:
                result = new EquipSunderArmorSkill();
                break;
            case EquipManualSkillType.eDeadCall:
                result = new EquipDeadCallSkill();
                break;
        }
        return result;
    }
}
