/// <summary>
/// Before each attack, turns a dodge-rate bonus on the owner on or off as its HP crosses 30%. The
/// bonus is applied when HP is at 30% or below and the trigger roll passes, and removed once HP
/// rises above 30%.
/// </summary>
public class DodgeIncByHpDecAffix : CombatBeforeAttackAffixBase
{
	public DodgeIncByHpDecAffix()
	{
	}

	protected void SetEffect(float val)
	{
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.extAttr.dodgeRate = val;
		this.owner.AttrMaxEnhance(baseAttribute, true);
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		// isUsed stops the bonus from stacking: it is set only after the bonus is applied and
		// cleared only after it is removed.
		if (!this.isUsed && this.owner.HpRate <= 0.3f && CommonUtils.CheckRate(this.attr.triggerRate))
		{
			this.SetEffect(this.affectVal);
			this.isUsed = true;
		}
		else if (this.isUsed && this.owner.HpRate > 0.3f)
		{
			this.SetEffect(-1f * this.affectVal);
			this.isUsed = false;
		}
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		// Teardown removes a bonus that is still active, so the owner's dodge rate goes back to
		// its base value.
		if (this.isUsed)
		{
			this.SetEffect(-1f * this.affectVal);
			this.isUsed = false;
		}
	}
}
