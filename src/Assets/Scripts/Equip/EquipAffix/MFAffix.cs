/*
 * Attribute affix that adds val, truncated to int, to extAttr.mf through AttrMaxEnhance. It lights
 * the eMfUp buff indicator when isShowBuff is set.
 */
using UnityEngine;

/// <summary>
/// 临时定义和列举的词条，没有统一的编号和使用场景，
/// 之前的词条有一套统一的编号和使用场景，用词条编号索引和使用场景索引来确定具体的词条
/// </summary>
public class MFAffix : AttributeAffixBase
{
    public MFAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.mf = (int)val;
            target.AttrMaxEnhance(baseAttr, isAutoRefresh);
            if (isShowBuff)
            {
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eMfUp, 1);
            }            
            Debug.Log("MFAffix trigger!");
        }
    }
    protected override void UnInit()
    {
        // The indicator is cleared before base.UnInit runs, and only if isShowBuff is still true,
        // matching the condition SetEffect used to light it.
        if (isShowBuff)
        {
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eMfUp, 0);
        }
        base.UnInit();
    }
}
