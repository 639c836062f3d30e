/// <summary>
/// Raises the target's max HP by affectVal truncated to int on Init and lowers it by the same
/// amount on UnInit, with auto refresh each time.
/// </summary>
public class EvilDebuffOutAffix : AffixSkillBase
{
	public EvilDebuffOutAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		this.SetEffect((int)this.affectVal);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		this.SetEffect((int)(-1f * this.affectVal));
	}

	protected void SetEffect(int val)
	{
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.hp = val;
		this.target.AttrMaxEnhance(baseAttribute, true);
	}
}
