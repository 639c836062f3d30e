/// <summary>
/// Init gives this affix's own target the weaken-immune buff state, and UnInit removes it after the
/// base teardown.
/// </summary>
public class WeakenImmuneAffix : AffixSkillBase
{
	public WeakenImmuneAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		base.UnInit();
		this.target.AddBuffState(ActorBuffState.eWeakenImmune);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		this.target.RemoveBuffState(ActorBuffState.eWeakenImmune);
	}
}
