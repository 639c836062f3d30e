/// <summary>
/// Before an attack, if the target is alive at 20% HP or less and the trigger roll passes, the
/// owner gains the critical-call buff state.
/// </summary>
public class CriticalCallAffix : CombatBeforeAttackAffixBase
{
	public CriticalCallAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (this.target.HpRate <= 0.2f && this.target.state != ActorState.eDied && CommonUtils.CheckRate(this.attr.triggerRate))
		{
			this.owner.AddBuffState(ActorBuffState.eCriticalCall);
		}
		return true;
	}
}
