/// <summary>
/// Prop skill that, for a living target without the all-immune buff, starts the hammer flight
/// effect from the current hero, passing it the static stun skill and this skill's attributes.
/// </summary>
public class HammerSkill : PropSkillBase
{
    public HammerSkill()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        if (target != null && target.state != ActorState.eDied &&
            !target.IsHasBuffState(ActorBuffState.eAllImmune)) {
            SkillFxManager.ShowPropHammerFlyFx(root, attr, Hero.GetCurHero(), target);
            return true;
        }

        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null &&
            monster.state != ActorState.eDied &&
            !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }

    /// <summary>
    /// One stun skill instance is shared by every HammerSkill and handed to the effect on each use.
    /// </summary>
    protected static HeroStunSkill root = new HeroStunSkill();
}
