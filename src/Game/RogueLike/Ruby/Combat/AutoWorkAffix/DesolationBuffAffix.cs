/// <summary>
/// Init adds 5 to the shared extra soul cost, 0.5 to the hero's expRate without auto refresh, and 1
/// to the base MP restore. UnInit subtracts the same amounts, so each Init needs exactly one
/// matching UnInit or these shared values drift.
/// </summary>
public class DesolationBuffAffix : AffixSkillBase
{
	public DesolationBuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		PropAttribute.extraSoulCost += 5;
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.extAttr.expRate = 0.5f;
		Hero.GetCurHero().AttrMaxEnhance(baseAttribute, false);
		PropSkillBase.AddRestoreMpBase(1);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		PropAttribute.extraSoulCost -= 5;
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.extAttr.expRate = -0.5f;
		Hero.GetCurHero().AttrMaxEnhance(baseAttribute, false);
		PropSkillBase.AddRestoreMpBase(-1);
	}
}
