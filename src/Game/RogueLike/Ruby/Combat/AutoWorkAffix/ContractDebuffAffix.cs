/// <summary>
/// Init raises the target's expRate by affectVal, and UnInit applies the negated value to take it
/// back, so the two calls must run in pairs.
/// </summary>
public class ContractDebuffAffix : AffixSkillBase
{
	public ContractDebuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		this.SetEffect(this.affectVal);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		this.SetEffect(-1f * this.affectVal);
	}

	protected void SetEffect(float val)
	{
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.extAttr.expRate = val;
		this.target.AttrMaxEnhance(baseAttribute, true);
	}
}
