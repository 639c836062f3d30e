/*
 * Maps a GeniusAffixType to a newly built AffixSkillBase. Each call returns a separate object, so
 * no two holders share an affix, and a type with no case returns null, which callers need to
 * check. Several affix classes built here are also built by GodBuffAffixFacotry, some with the
 * same constructor argument.
 */
using UnityEngine;

public class GeniusAffixFactory
{
    /// <summary>
    /// CriticalAffix, AttackRateAffix, HpRateAffix, ResistAllAffix, MpAffix and MFAffix are built
    /// with false here. GodBuffAffixFacotry builds HpRateAffix with true.
    /// </summary>
    public static AffixSkillBase GenerateByType(GeniusAffixType type)
    {
        AffixSkillBase skill = null;
        switch (type)
        {
            case GeniusAffixType.eCriticalInc:
				skill = new CriticalAffix(false);
				break;
            case GeniusAffixType.eAtkInc:
				skill = new AttackRateAffix(false);
				break;
            case GeniusAffixType.eCriticalCall:
				skill = new CriticalCallAffix();
				break;
            case GeniusAffixType.eSecondAtk:
				skill = new SecondAttackAffix();
				break;
            case GeniusAffixType.eArmorSunder:
				skill = new ArmorSunderRateAffix();
				break;
            case GeniusAffixType.eMagicBottleInc:
				skill = new MbBaseIncAffix();
				break;
            case GeniusAffixType.eDodgeInc:
				skill = new DodgeIncExAffix();
				break;
            case GeniusAffixType.eHpRestoreByKill:
				skill = new HpIncRateByKillAffix();
				break;
            case GeniusAffixType.eMpRestoreByMb:
				skill = new MpRestoreByMbAffix();
				break;
            case GeniusAffixType.eHpMaxInc:
				skill = new HpRateAffix(false);
				break;
            case GeniusAffixType.eHpRestoreEx:
				skill = new HpRestoreExAffix();
				break;
            case GeniusAffixType.eMpRestoreBySkillUsed:
				skill = new MpRestoreBySkillUsedAffix();
				break;
            case GeniusAffixType.eResistInc:
				skill = new ResistAllAffix(false);
				break;
            case GeniusAffixType.eResistDecM:
				skill = new ResistDecMAffix();
				break;
            case GeniusAffixType.eMpRestoreByBeAtk:
				skill = new MpRestoreByBeAtkAffix();
				break;
            case GeniusAffixType.eHpRestoreBySkillUsed:
				skill = new HpRestoreBySkillUsedAffix();
				break;
            case GeniusAffixType.eMpMaxInc:
				skill = new MpAffix(false);
				break;
            case GeniusAffixType.eGoldInc:
				skill = new GoldIncAffix();
				break;
            case GeniusAffixType.eMFInc:
				skill = new MFAffix(false);
				break;
            case GeniusAffixType.eHpRestoreByGridTurnOver:
                // The enum name and the class name differ here: eHpRestoreByGridTurnOver builds
                // GridRoundHRateAffix.
                skill = new GridRoundHRateAffix();
                break;
            case GeniusAffixType.eBloodVialRateInc:
                skill = new BloodVialRateIncAffix();
                break;
		}
		return skill;
    }

}
