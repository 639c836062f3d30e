/// <summary>
/// Reveals all traps through HelpBehavior on Init and again on each level load the base allows. The
/// static ShowTrap does the same reveal without an affix instance.
/// </summary>
public class TrapMarkAffix : LevelLoadAffixBase
{
	public TrapMarkAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		return this.AutoWork();
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		HelpBehavior.GetInstance().ShowAllTrap();
		UnityEngine.Debug.Log("TrapMarkAffix trigger!");
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
	}

	public static void ShowTrap()
	{
		HelpBehavior.GetInstance().ShowAllTrap();
	}
}
