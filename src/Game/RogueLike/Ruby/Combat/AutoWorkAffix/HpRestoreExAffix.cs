/// <summary>
/// Killing the target while the owner's HP is at or below 15% heals the owner through
/// RestoreHp(0.5f). isUsed blocks any repeat until ResetTarget or UnInit clears it.
/// </summary>
public class HpRestoreExAffix : CombatAttackAffixBase
{
	public HpRestoreExAffix()
	{
		this.isClearByLevel = true;
		this.isResetByLevel = true;
	}

	public override bool AutoWork()
	{
		if (this.target == null)
		{
			return false;
		}
		if (this.owner.HpRate <= 0.15f && this.target.state == ActorState.eDied && !this.isUsed)
		{
			this.owner.RestoreHp(0.5f);
			this.isUsed = true;
		}
		return true;
	}

	protected override void UnInit()
	{
		// The base teardown runs only when the owner has died. Otherwise UnInit just re-arms the
		// heal.
		if (this.owner.state == ActorState.eDied)
		{
			base.UnInit();
		}
		this.isUsed = false;
	}

	public override void ResetTarget()
	{
		this.isUsed = false;
	}
}
