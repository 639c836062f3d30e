/// <summary>
/// After an attack that kills the target, raises the magic bar by affectVal truncated to int.
/// </summary>
public class MbIncByKillAffix : CombatAttackAffixBase
{
	public MbIncByKillAffix()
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
			MagicBltUI.IncreaseVal((int)this.affectVal);
		}
		return true;
	}
}
