/// <summary>
/// On Init the hero picks up affectVal coins, truncated to int, with PickUpCoin's flag set to true.
/// </summary>
public class GoblinDebuffOutAffix : AffixSkillBase
{
	public GoblinDebuffOutAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		Hero.GetCurHero().PickUpCoin((int)this.affectVal, true);
		return true;
	}
}
