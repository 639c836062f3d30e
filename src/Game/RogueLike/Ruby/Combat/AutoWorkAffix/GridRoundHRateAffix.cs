/// <summary>
/// On each grid turn-over that the base lets through, restores the target's HP by the float
/// affectVal, unless the affix is suspended or has no target.
/// </summary>
public class GridRoundHRateAffix : GridTurnOverAffixBase
{
	public GridRoundHRateAffix()
	{
		this.isTargetSelf = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (this.target != null && !this.isSuspend)
		{
			this.target.RestoreHp(this.affectVal);
		}
		UnityEngine.Debug.Log("GridRoundHpAffix trigger!");
		return true;
	}
}
