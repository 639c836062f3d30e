/*
 * Attribute affix that sets extAttr.resistRate to val on a new BaseAttribute and applies it via
 * AttrMaxEnhance, forwarding isAutoRefresh. A null target leaves everything untouched.
 */
using UnityEngine;

/// <summary>
/// 临时定义和列举的词条，没有统一的编号和使用场景，
/// 之前的词条有一套统一的编号和使用场景，用词条编号索引和使用场景索引来确定具体的词条
/// </summary>
public class ResistThunderAffix : AttributeAffixBase
{

    public ResistThunderAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.resistRate = val;
            target.AttrMaxEnhance(baseAttr, isAutoRefresh);
            Debug.Log("ResistThunderAffix trigger!");
        }
    }
}
