/// <summary>
/// After an attack that kills the target, affectVal coins (truncated to int) fly from the target's
/// position and the pick sound plays. It returns false only when there is no target.
/// </summary>
public class CoinIncByKillAffix : CombatAttackAffixBase
{
	public CoinIncByKillAffix()
	{
	}

	public override bool AutoWork()
	{
		if (this.target == null)
		{
			return false;
		}
		if (this.target.state == ActorState.eDied)
		{
			SkillFxManager.ShowMoneyFly(this.target.transform.localPosition, (int)this.affectVal, true);
			Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();
		}
		return true;
	}
}
