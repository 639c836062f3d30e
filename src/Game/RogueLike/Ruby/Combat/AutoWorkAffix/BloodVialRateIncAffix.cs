/// <summary>
/// While a target is set, each applied value is added to the static bloodVialRate, which every
/// instance shares.
/// </summary>
public class BloodVialRateIncAffix : AttributeAffixBase
{
	public BloodVialRateIncAffix()
	{
	}

	protected override void SetEffect(float val)
	{
		if (this.target != null)
		{
			BloodVialRateIncAffix.bloodVialRate += val;
			UnityEngine.Debug.Log("BloodVialRateIncAffix trigger!");
		}
	}

	public static float bloodVialRate;
}
