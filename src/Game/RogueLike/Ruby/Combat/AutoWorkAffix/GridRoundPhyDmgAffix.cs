/// <summary>
/// Each grid turn-over adds affectVal (as an int) to the hero's physical damage buff and adds the
/// same amount to curDmg. ResetTarget subtracts that total and zeroes it, and UnInit also calls
/// ResetTarget; the constructor sets isResetByLevel.
/// </summary>
public class GridRoundPhyDmgAffix : GridTurnOverAffixBase
{
	public GridRoundPhyDmgAffix()
	{
		this.isTargetSelf = true;
		this.isResetByLevel = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (this.target != null && !this.isSuspend)
		{
			Hero.GetCurHero().dmgPhyBuff += (int)this.affectVal;
			this.curDmg += (int)this.affectVal;
		}
		UnityEngine.Debug.Log("GridRoundPhyDmgAffix trigger!");
		return true;
	}

	public override void ResetTarget()
	{
		base.ResetTarget();
		Hero.GetCurHero().dmgPhyBuff -= this.curDmg;
		this.curDmg = 0;
	}

	protected override void UnInit()
	{
		base.UnInit();
		this.ResetTarget();
	}

	/// <summary>
	/// Holds the sum added since the last reset, so it can be removed in one step. For example,
	/// three turn-overs at 2 give 6.
	/// </summary>
	protected int curDmg;
}
