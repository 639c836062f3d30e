/*
 * Holds one genius entry with its level, affix value and trigger rate, and builds its description
 * and affix data from them. Detail formats the stored description template for the current level.
 * DetailEn returns the English text without formatting. GetAffixAttr turns the values into an
 * AffixBaseAttribute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

//9 GENIUS
/// <summary>
/// 天赋数据
/// </summary>
[Serializable]
public class GeniusAttribute : Clonable
{
    public int                          id;
    public int                          userGeniusId;           // 天赋对象id
    public int                          level;                  // 天赋等级
    public GeniusType                   type;                   // 天赋类型
    public GeniusSubType                subType;                // 天赋子类型
    public GeniusAffixType              affixType;              // 天赋词缀类型
    public GeniusSubType                preSubType;             // 前置子类型
    public float                        affixVal;               // 词缀普通属性值
    public float                        triggerRate;            // 词缀概率属性值
    public bool                         isLearned = false;          // 是否已经学习
    public string                       geniusName = "genius";          // 天赋显示名称
    public string                       geniusNameEn = "genius";
    private string                      detail = "genius";                      // 天赋描述
    private string                      detailEn = "genius";                    // 天赋描述(英文)

    public List<UserStarsAttribute> requireStarList = new List<UserStarsAttribute>();
    public  List<int>                   requireStarNumList = new List<int>();

    public GeniusAttribute()
    { }

    public string Detail
    {
        get
        {
            return DetailForLevel(level);
        }
        // The setter stores the raw template; the getter always returns it formatted for the
        // current level.
        set { detail = value; }
    }

    /// <summary>
    /// Fills slot {0} of the template with a value scaled by lvl, and a triggerRate below 1 takes
    /// priority, shown as a whole percent: lvl 3 with 0.05 gives 15%. Otherwise an affixVal below 1
    /// is shown as a percent, and larger values appear as plain numbers: lvl 2 with affixVal 10
    /// gives 20.
    /// </summary>
    public string DetailForLevel(int lvl)
    {
        if (triggerRate < 1.0f)
        {
            return string.Format(detail, string.Format("{0:0%}", lvl * triggerRate));
        }
        else
        {
            if (affixVal < 1.0f)
            {
                return string.Format(detail, string.Format("{0:0%}", lvl * affixVal));
            }
            else
            {
                return string.Format(detail, lvl * affixVal);
            }
        }
    }

    /// <summary>
    /// 英文描述
    /// </summary>
    public string DetailEn
    {
        get { return detailEn; }
        set { detailEn = value; }
    }

    /// <summary>
    /// 转为词缀属性值
    /// </summary>
    /// <returns></returns>
    public AffixBaseAttribute GetAffixAttr()
    {
        AffixBaseAttribute attr = new AffixBaseAttribute();
        // minVal equals maxVal, so the affix has one fixed value taken from affixVal without
        // scaling by level.
        attr.minVal = attr.maxVal = affixVal;
        attr.triggerRate = triggerRate;
        return attr;
    }
}
