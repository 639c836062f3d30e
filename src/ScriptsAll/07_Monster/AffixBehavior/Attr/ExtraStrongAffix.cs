/*
 * Applies a fixed boost to the target's maximum attributes, hpRate 3 and atkRate 2, and ignores
 * the value passed to SetEffect.
 */
using UnityEngine;

/// <summary>
/// 非凡词缀
/// </summary>
public class ExtraStrongAffix : AttributeAffixBase
{
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="autoRefresh"></param>
    public ExtraStrongAffix(bool autoRefresh = false)
    {
        // The stored flag is forwarded to AttrMaxEnhance in SetEffect and defaults to false.
        isAutoRefresh = autoRefresh;
    }
    /// <summary>
    /// 特效设置
    /// </summary>
    protected override void SetEffect(float val)
    {
        // With no target nothing is applied or logged.
        if (target != null)
        {
            BaseAttribute attrStrong = new BaseAttribute();
            attrStrong.extAttr.hpRate = 3;
            attrStrong.extAttr.atkRate = 2;
            target.AttrMaxEnhance(attrStrong, isAutoRefresh);
            Debug.Log("ExtraStrongAffix trigger!");
        }
    }
}
