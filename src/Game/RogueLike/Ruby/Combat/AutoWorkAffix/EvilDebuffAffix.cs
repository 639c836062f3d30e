/// <summary>
/// On Init the hero loses HP through LoseHp(1f), and the current god's name is recorded as the
/// cause of death.
/// </summary>
public class EvilDebuffAffix : AffixSkillBase
{
	public EvilDebuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		Hero.GetCurHero().LoseHp(1f);
		GameData.SetHeroDieByGod(GodAttribute.curGod.name);
		return true;
	}
}
