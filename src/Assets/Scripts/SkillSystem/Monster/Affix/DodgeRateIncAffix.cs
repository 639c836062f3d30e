/*
 * Adds the effect value to the target's dodge rate, passing the constructor's refresh flag to
 * AttrMaxEnhance; a null target is ignored.
 */
using UnityEngine;

public class DodgeRateIncAffix : AttributeAffixBase
{
    public DodgeRateIncAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attr = new BaseAttribute();
            attr.extAttr.dodgeRate = val;
            target.AttrMaxEnhance(attr, isAutoRefresh);
            Debug.Log("DodgeRateIncAffix trigger!");
        }
    }
}
