/// <summary>
/// Shifts the target's hpRate by the applied value, refreshing at once only if the constructor's
/// autoRefresh was true. Nothing happens when no target is set.
/// </summary>
public class HpRateAffix : AttributeAffixBase
{
	public HpRateAffix(bool autoRefresh = false)
	{
		this.isAutoRefresh = autoRefresh;
	}

	protected override void SetEffect(float val)
	{
		if (this.target != null)
		{
			BaseAttribute baseAttribute = new BaseAttribute();
			baseAttribute.extAttr.hpRate = val;
			this.target.AttrMaxEnhance(baseAttribute, this.isAutoRefresh);
			UnityEngine.Debug.Log("HpAffix trigger!");
		}
	}
}
