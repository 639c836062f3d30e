/// <summary>
/// Shifts the target's stamina by affectVal truncated to int on Init, and by the negated amount on
/// UnInit. Each call also passes that stamina times the hero's GetStamina2Hp value to
/// BloodItem.SetBaseVal, for example 2 × 10 = 20.
/// </summary>
public class RockDebuffOutAffix : AffixSkillBase
{
	public RockDebuffOutAffix()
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
		baseAttribute.stamina = val;
		this.target.AttrMaxEnhance(baseAttribute, true);
		BloodItem.SetBaseVal(baseAttribute.stamina * Hero.GetCurHero().GetStamina2Hp());
	}
}
