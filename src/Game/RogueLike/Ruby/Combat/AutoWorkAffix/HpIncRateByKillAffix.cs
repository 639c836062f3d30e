/// <summary>
/// After an attack that kills the target, a trigger roll heals the owner by the float affectVal. It
/// returns false only when there is no target.
/// </summary>
public class HpIncRateByKillAffix : CombatAttackAffixBase
{
	public HpIncRateByKillAffix()
	{
	}

	public override bool AutoWork()
	{
		if (this.target == null)
		{
			return false;
		}
		if (this.target.state == ActorState.eDied && CommonUtils.CheckRate(this.attr.triggerRate))
		{
			this.owner.RestoreHp(this.affectVal);
		}
		return true;
	}
}
