/*
 * Builds the debuff affix that goes with each god's GodDebuffType, a new object per call and null
 * for a type with no case. The nine cases match one to one the keys of GodOutDebuffAffixFactory,
 * which builds the Out class for the same types.
 */
using UnityEngine;

class GodDebuffAffixFactory
{
    /// <summary>
    /// A debuff type added to one factory without the other leaves that factory returning null for
    /// it.
    /// </summary>
    public static AffixSkillBase GenerateByType(GodDebuffType type)
    {
        AffixSkillBase skill = null;
        switch (type)
        {
            case GodDebuffType.eDebuffOfRock:
                skill = new RockDebuffAffix();
                break;
            case GodDebuffType.eDebuffOfContract:
                skill = new ContractDebuffAffix();
                break;
            case GodDebuffType.eDebuffOfRevenge:
                skill = new RevengeDebuffAffix();
                break;
            case GodDebuffType.eDebuffOfMagic:
                skill = new MagicDebuffAffix();
                break;
            case GodDebuffType.eDebuffOfGoblin:
                skill = new GoblinDebuffAffix();
                break;
            case GodDebuffType.eDebuffOfCure:
                skill = new CureDebuffAffix();
                break;
            case GodDebuffType.eDebuffOfCombat:
                skill = new CombateDebuffAffix();
                break;
            case GodDebuffType.eDebuffOfDesolation:
                skill = new DesolationDebuffAffix();
                break;
            case GodDebuffType.eDebuffOfEvil:
                skill = new EvilDebuffAffix();
                break;
        }
        return skill;
    }
}
