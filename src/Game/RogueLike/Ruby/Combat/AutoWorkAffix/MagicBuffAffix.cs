/// <summary>
/// Adds the applied value, as an int, to both the hero's dmgMagBuff and takeDmgPhyDeuff.
/// </summary>
public class MagicBuffAffix : AttributeAffixBase
{
	public MagicBuffAffix()
	{
	}

	protected override void SetEffect(float val)
	{
		Hero.GetCurHero().dmgMagBuff += (int)val;
		Hero.GetCurHero().takeDmgPhyDeuff += (int)val;
	}
}
