/// <summary>
/// Adds 5 to, or takes 5 from, strength, dex, intelligence and stamina, passes that stamina through
/// to the blood item base, and blocks hero upgrades while the positive effect holds.
/// </summary>
public class ContractBuffAffix : AttributeAffixBase
{
	public ContractBuffAffix()
	{
	}

	protected override void SetEffect(float val)
	{
		// Only the sign of val matters: 0.7 and 3 both give +5, -2 gives -5, and 0 counts as
		// positive.
		int sign = 1;
		if (val < 0f)
		{
			sign = -1;
		}
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.strength = sign * 5;
		baseAttribute.dex = sign * 5;
		baseAttribute.intelligence = sign * 5;
		baseAttribute.stamina = sign * 5;
		this.target.AttrMaxEnhance(baseAttribute, true);
		BloodItem.SetBaseVal(baseAttribute.stamina * Hero.GetCurHero().GetStamina2Hp());
		if (sign > 0)
		{
			Hero.GetCurHero().isCanUpgrade = false;
		}
		else
		{
			Hero.GetCurHero().isCanUpgrade = true;
		}
	}
}
