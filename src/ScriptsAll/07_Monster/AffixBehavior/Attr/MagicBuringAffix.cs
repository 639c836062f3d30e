/// <summary>
/// 焚魔词缀
/// </summary>
public class MagicBuringAffix : CombatAttackAffixBase
{
	public MagicBuringAffix()
    {

    }
    /// <summary>
    /// Binding marks the owner eCanNotHurt until UnInit removes it.
    /// </summary>
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.AddBehavoirState(ActorBehaviorState.eCanNotHurt);
    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // The mana-fly effect plays only while the target has Mp left, but LoseMagic runs either
        // way.
        if (target.Mp > 0)
        {
            SkillFxManager.ManaFly(SkillFxManager.GetHeroManaFlyPosition(target as Hero),
                owner.transform.localPosition, false);
        }
        // The Mp lost equals the owner's damage value, read through a cast to Monster.
        target.LoseMagic(((Monster)owner).GetDamgeVal());
        return true;
    }
    protected override void UnInit()
    {
        base.UnInit();
        owner.RemoveBehaviorState(ActorBehaviorState.eCanNotHurt);
    }
}
