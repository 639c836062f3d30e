/*
 * Mirrors GodDebuffAffixFactory over the same GodDebuffType keys but builds each god's Out debuff
 * class, such as RockDebuffOutAffix, as a new object per call. A type with no case returns null.
 */
using UnityEngine;

class GodOutDebuffAffixFactory
{
    /// <summary>
    /// The two factories take the same input type, so the caller's choice of factory decides which
    /// class is built.
    /// </summary>
    public static AffixSkillBase GenerateByType(GodDebuffType type)
    {
        AffixSkillBase skill = null;
        switch (type)
        {
            case GodDebuffType.eDebuffOfRock:
                skill = new RockDebuffOutAffix();
                break;
            case GodDebuffType.eDebuffOfContract:
                skill = new ContractDebuffOutAffix();
                break;
            case GodDebuffType.eDebuffOfRevenge:
                skill = new RevengeDebuffOutAffix();
                break;
            case GodDebuffType.eDebuffOfMagic:
                skill = new MagicDebuffOutAffix();
                break;
            case GodDebuffType.eDebuffOfGoblin:
                skill = new GoblinDebuffOutAffix();
                break;
            case GodDebuffType.eDebuffOfCure:
                skill = new CureDebuffOutAffix();
                break;
            case GodDebuffType.eDebuffOfCombat:
                skill = new CombateDebuffOutAffix();
                break;
            case GodDebuffType.eDebuffOfDesolation:
                skill = new DesolationDebuffOutAffix();
                break;
            case GodDebuffType.eDebuffOfEvil:
                skill = new EvilDebuffOutAffix();
                break;
        }
        return skill;
    }
}
