/// <summary>
/// When the owner is hit and has a recorded attacker, a trigger roll restores the owner's magic by
/// affectVal truncated to int.
/// </summary>
public class MpRestoreByBeAtkAffix : CombatBeAttackAffixBase
{
	public MpRestoreByBeAtkAffix()
	{
		this.isTargetSelf = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (CommonUtils.CheckRate(this.attr.triggerRate) && this.owner.attackActor != null)
		{
			this.owner.RestoreMagic((int)this.affectVal);
		}
		return true;
	}
}
