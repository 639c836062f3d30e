/// <summary>
/// While a target is set, each applied value is added to the static coinIncRate, which every
/// instance shares.
/// </summary>
public class GoldIncAffix : AttributeAffixBase
{
	public GoldIncAffix()
	{
	}

	protected override void SetEffect(float val)
	{
		if (this.target != null)
		{
			GoldIncAffix.coinIncRate += val;
			UnityEngine.Debug.Log("GoldIncAffix trigger!");
		}
	}

	public static float coinIncRate;
}
