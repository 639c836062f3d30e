/// <summary>
/// Init gives this affix's own target the curse-immune buff state, and UnInit removes it after the
/// base teardown.
/// </summary>
public class CurseImmuneAffix : AffixSkillBase
{
	public CurseImmuneAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		this.target.AddBuffState(ActorBuffState.eCurseImmune);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		this.target.RemoveBuffState(ActorBuffState.eCurseImmune);
	}
}
