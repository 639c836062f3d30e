/// <summary>
/// 魔抗提高词缀
/// </summary>
public class ResistMAffix : AttributeAffixBase
{
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="autoRefresh"></param>
    public ResistMAffix(bool autoRefresh = false)
    {
        // The flag is forwarded to AttrMaxEnhance in SetEffect.
        isAutoRefresh = autoRefresh;
    }
    /// <summary>
    /// 特效设置
    /// </summary>
    protected override void SetEffect(float val)
    {
        // Unlike the fixed-rate affixes, the resist rate comes straight from val; with no target
        // nothing is applied or logged.
        if (target != null)
        {
            BaseAttribute attr = new BaseAttribute();
            attr.extAttr.resistRate = val;
            target.AttrMaxEnhance(attr, isAutoRefresh);
            UnityEngine.Debug.Log("ResistMAffix trigger!");
        }
    }
}
