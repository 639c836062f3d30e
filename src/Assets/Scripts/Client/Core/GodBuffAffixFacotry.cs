/*
 * Builds the buff affix for a god blessing from a GodBuffType. The shown cases cover nine gods,
 * and each god has four entries: a base buff with its own class (such as RockBuffAffix) and tiers
 * I, II and III, which reuse general affix classes. A new object is returned on every call, and a
 * type with no case gives null. Many tier classes match ones GeniusAffixFactory builds, so a
 * change to such a class affects both sources.
 */
using UnityEngine;

class GodBuffAffixFacotry
{
    /// <summary>
    /// Tier entries mostly reuse existing affix classes. HpRateAffix is built with true here but
    /// with false in GeniusAffixFactory, and eBuffOfEvilII builds HeroBloodEnhanceSkill, a class
    /// named like a skill rather than an affix that must still derive from AffixSkillBase to
    /// compile.
    /// </summary>
    public static AffixSkillBase GenerateByType(GodBuffType type)
    {
        AffixSkillBase skill = null;
        switch (type)
        {
            case GodBuffType.eBuffOfRock:
                skill = new RockBuffAffix();
                break;
            case GodBuffType.eBuffOfRockI:
                skill = new ResistAllAffix(false);
                break;
            case GodBuffType.eBuffOfRockII:
                skill = new HpRateAffix(true);
                break;
            case GodBuffType.eBuffOfRockIII:
                skill = new CriticalCallAffix();
                break;
            case GodBuffType.eBuffOfContract:
                skill = new ContractBuffAffix();
                break;
            case GodBuffType.eBuffOfContractI:
                skill = new HpRestoreAffix();
                break;
            case GodBuffType.eBuffOfContractII:
                skill = new PoisonDecAffix();
                break;
            case GodBuffType.eBuffOfContractIII:
                skill = new SecondAttackAffix();
                break;
            case GodBuffType.eBuffOfRevenge:
                skill = new RevengeBuffAffix();
                break;
            case GodBuffType.eBuffOfRevengeI:
                skill = new CriticalAffix(false);
                break;
            case GodBuffType.eBuffOfRevengeII:
                skill = new SoulIncByKillAffix();
                break;
            case GodBuffType.eBuffOfRevengeIII:
                skill = new DodgeIncExAffix();
                break;
            case GodBuffType.eBuffOfMagic:
                skill = new MagicBuffAffix();
                break;
            case GodBuffType.eBuffOfMagicI:
                skill = new MpRestoreByBeAtkAffix();
                break;
            case GodBuffType.eBuffOfMagicII:
                skill = new GridRoundMpAffix();
                break;
            case GodBuffType.eBuffOfMagicIII:
                skill = new MpRestoreBySkillUsedAffix();
                break;
            case GodBuffType.eBuffOfGoblin:
                skill = new GoblinBuffAffix();
                break;
            case GodBuffType.eBuffOfGoblinI:
                skill = new MFAffix(false);
                break;
            case GodBuffType.eBuffOfGoblinII:
                skill = new CoinIncByKillAffix();
                break;
            case GodBuffType.eBuffOfGoblinIII:
                skill = new LevelIncAffix();
                break;
            case GodBuffType.eBuffOfCure:
                skill = new CureBuffAffix();
                break;
            case GodBuffType.eBuffOfCureI:
                skill = new SoulHpAffix();
                break;
            case GodBuffType.eBuffOfCureII:
                skill = new CurseImmuneAffix();
                break;
            case GodBuffType.eBuffOfCureIII:
                skill = new Rebirth2Affix();
                break;
            case GodBuffType.eBuffOfCombat:
                // The class for the Combat god is spelled CombateBuffAffix, with an extra e, and
                // its debuff classes follow that spelling.
                skill = new CombateBuffAffix();
                break;
            case GodBuffType.eBuffOfCombatI:
                skill = new HpRestoreByKillAffix();
                break;
            case GodBuffType.eBuffOfCombatII:
                skill = new WeakenImmuneAffix();
                break;
            case GodBuffType.eBuffOfCombatIII:
                skill = new HpRestoreExAffix();
                break;
            case GodBuffType.eBuffOfDesolation:
                skill = new DesolationBuffAffix();
                break;
            case GodBuffType.eBuffOfDesolationI:
                // ExpAffix is built with false, like the other flag-taking tier affixes in this
                // switch except HpRateAffix.
                skill = new ExpAffix(false);
                break;
            case GodBuffType.eBuffOfDesolationII:
                skill = new GridRoundArmorAffix();
                break;
            case GodBuffType.eBuffOfDesolationIII:
                skill = new MagicBltAffix();
                break;
            case GodBuffType.eBuffOfEvil:
                skill = new EvilBuffAffix();
                break;
            case GodBuffType.eBuffOfEvilI:
                skill = new BloodVialRateIncAffix();
                break;
            case GodBuffType.eBuffOfEvilII:
                skill = new HeroBloodEnhanceSkill();
                break;
            case GodBuffType.eBuffOfEvilIII:
                skill = new TrapMarkAffix();
                break;
        }
        return skill;
    }
}
