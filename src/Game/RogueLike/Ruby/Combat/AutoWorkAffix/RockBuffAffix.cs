/// <summary>
/// Adds 10 to, or takes 10 from, armor and max HP based only on the sign of val, with 0 counting as
/// positive; auto refresh is on.
/// </summary>
public class RockBuffAffix : AttributeAffixBase
{
	public RockBuffAffix()
	{
	}

	protected override void SetEffect(float val)
	{
		int sign = 1;
		if (val < 0f)
		{
			sign = -1;
		}
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.extAttr.armor = sign * 10;
		baseAttribute.hp = sign * 10;
		this.target.AttrMaxEnhance(baseAttribute, true);
	}
}
