/// <summary>
/// Only marks itself as targeting its own owner; Init reports success without applying any effect.
/// </summary>
public class DesolationDebuffOutAffix : AffixSkillBase
{
	public DesolationDebuffOutAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		return true;
	}
}
