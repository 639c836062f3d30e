/// <summary>
/// Each round, if any entry in the owner's skill release list is eRelease, the owner heals once by
/// affectVal. Suspension skips the heal but still ends the scan at that entry.
/// </summary>
public class HpRestoreBySkillUsedAffix : RoundAffixBase
{
	public HpRestoreBySkillUsedAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		for (int i = 0; i < this.owner.skillReleaseStateList.Count; i++)
		{
			if (this.owner.skillReleaseStateList[i] == SkillReleaseState.eRelease)
			{
				if (!this.isSuspend)
				{
					this.owner.RestoreHp(this.affectVal);
					break;
				}
				break;
			}
		}
		return true;
	}
}
