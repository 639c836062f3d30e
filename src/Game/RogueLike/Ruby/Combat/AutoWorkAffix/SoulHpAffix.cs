/// <summary>
/// Raises the magic bar's HP base by affectVal truncated to int on Init and lowers it by the same
/// amount on UnInit.
/// </summary>
public class SoulHpAffix : AffixSkillBase
{
	public SoulHpAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		base.UnInit();
		MagicBltUI.IncHpBase((int)this.affectVal);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		MagicBltUI.IncHpBase(-1 * (int)this.affectVal);
	}
}
