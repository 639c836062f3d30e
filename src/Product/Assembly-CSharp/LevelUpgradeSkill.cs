/// <summary>
/// Self-target prop skill that forces the current hero to level up on each use.
/// </summary>
public class LevelUpgradeSkill : PropSkillBase
{
    public LevelUpgradeSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        Hero.GetCurHero().ForceLevelUpgrade();

        return true;
    }
}
