/// <summary>
/// On each grid turn-over that the base lets through, restores the hero's armor by affectVal
/// truncated to int, unless the affix is suspended.
/// </summary>
public class GridRoundArmorAffix : GridTurnOverAffixBase
{
	public GridRoundArmorAffix()
	{
		this.isTargetSelf = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (!this.isSuspend)
		{
			Hero.GetCurHero().RestoreAmor((int)this.affectVal);
		}
		UnityEngine.Debug.Log("GridRoundMpAffix trigger!");
		return true;
	}
}
