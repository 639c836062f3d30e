/// <summary>
/// After an attack that kills the target, a trigger roll heals the owner by affectVal truncated to
/// int. It returns false only when there is no target.
/// </summary>
public class HpRestoreByKillAffix : CombatAttackAffixBase
{
	public HpRestoreByKillAffix()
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
			this.owner.RestoreHp((int)this.affectVal);
		}
		return true;
	}
}
