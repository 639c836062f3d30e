/// <summary>
/// Raises the hero's takeDmgAllDebuff by affectVal truncated to int on Init and lowers it by the
/// same amount on UnInit.
/// </summary>
public class RockDebuffAffix : AffixSkillBase
{
	public RockDebuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		Hero.GetCurHero().takeDmgAllDebuff += (int)this.affectVal;
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		Hero.GetCurHero().takeDmgAllDebuff += (int)(-1f * this.affectVal);
	}
}
