/// <summary>
/// Each round, while the owner's HP is below 30%, it may turn on a combined dodge-rate and
/// attack-rate bonus on its own target. It turns the bonus off once HP is back at 30% or more, and
/// isUsed records whether the bonus is in place.
/// </summary>
public class DodgeIncExAffix : RoundAffixBase
{
	public DodgeIncExAffix()
	{
		this.isTargetSelf = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (!this.isUsed)
		{
			// Suspension only blocks turning the bonus on. Removal at 30% HP or more still runs
			// while the affix is suspended.
			if (this.owner.HpRate < 0.3f && CommonUtils.CheckRate(this.attr.triggerRate) && !this.isSuspend)
			{
				this.SetEffect(this.affectVal);
				this.isUsed = true;
			}
		}
		else if (this.owner.HpRate >= 0.3f)
		{
			this.SetEffect(-1f * this.affectVal);
			this.isUsed = false;
		}
		return true;
	}

	protected void SetEffect(float val)
	{
		if (this.target != null)
		{
			BaseAttribute baseAttribute = new BaseAttribute();
			baseAttribute.extAttr.dodgeRate = val;
			baseAttribute.extAttr.atkRate = val;
			this.target.AttrMaxEnhance(baseAttribute, true);
			UnityEngine.Debug.Log("DodgeIncExAffix trigger!");
		}
	}

	protected override void UnInit()
	{
		// Teardown removes a bonus that is still active, so neither rate stays raised after the
		// affix ends.
		base.UnInit();
		if (this.isUsed)
		{
			this.SetEffect(-1f * this.affectVal);
			this.isUsed = false;
		}
	}
}
