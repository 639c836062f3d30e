/// <summary>
/// Shifts the magic bar's max level by affectVal truncated to int on Init, and by the negated
/// amount on UnInit.
/// </summary>
public class CureDebuffAffix : AffixSkillBase
{
	public CureDebuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		MagicBltUI.IncMaxLvl((int)this.affectVal);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		MagicBltUI.IncMaxLvl((int)(-1f * this.affectVal));
	}
}
