/// <summary>
/// Adds the applied value, truncated to int, to MPosionSkill's static debuffVal.
/// </summary>
internal class PoisonDecAffix : AttributeAffixBase
{
	public PoisonDecAffix()
	{
	}

	protected override void SetEffect(float val)
	{
		MPosionSkill.debuffVal += (int)val;
	}
}
