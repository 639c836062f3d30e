/// <summary>
/// On each grid turn-over that passes the base check, a trigger roll sends affectVal coins flying
/// from the turned grid's position with the pick sound. This is skipped while suspended or when no
/// target is set.
/// </summary>
public class GridRoundCoinAffix : GridTurnOverAffixBase
{
	public GridRoundCoinAffix()
	{
		this.isTargetSelf = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (this.target != null && CommonUtils.CheckRate(this.attr.triggerRate) && !this.isSuspend)
		{
			SkillFxManager.ShowMoneyFly(GridTurnOverAffixBase.targetGrid.transform.localPosition, (int)this.affectVal, false);
			Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();
		}
		UnityEngine.Debug.Log("GridRoundCoinAffix trigger!");
		return true;
	}
}
