/// <summary>
/// On each event, restores the owner's magic by affectVal at most once. Every eRelease entry gets
/// its own trigger roll until one passes, so several released skills raise the chance but not the
/// amount.
/// </summary>
public class MpRestoreBySkillUsedAffix : EventAffixBase
{
	public MpRestoreBySkillUsedAffix()
	{
		this.isExistForever = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		for (int i = 0; i < this.owner.skillReleaseStateList.Count; i++)
		{
			if (this.owner.skillReleaseStateList[i] == SkillReleaseState.eRelease && CommonUtils.CheckRate(this.attr.triggerRate))
			{
				this.owner.RestoreMagic((int)this.affectVal);
				break;
			}
		}
		return true;
	}
}
