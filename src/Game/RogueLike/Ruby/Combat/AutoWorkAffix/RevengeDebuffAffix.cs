/// <summary>
/// Reuses CureDebuffAffix's magic bar max-level shift unchanged and only sets isTargetSelf again.
/// </summary>
public class RevengeDebuffAffix : CureDebuffAffix
{
	public RevengeDebuffAffix()
	{
		this.isTargetSelf = true;
	}
}
