/// <summary>
/// Once curDmg is above 10, AutoWork returns true without calling the base step. Otherwise each
/// step that the base accepts also costs the hero 1 magic.
/// </summary>
public class CombateBuffAffix : GridRoundPhyDmgAffix
{
	public CombateBuffAffix()
	{
	}

	public override bool AutoWork()
	{
		if (this.curDmg > 10)
		{
			return true;
		}
		if (!base.AutoWork())
		{
			return false;
		}
		Hero.GetCurHero().LoseMagic(1);
		return true;
	}
}
