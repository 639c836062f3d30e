/*
 * Shows one attribute of the hero, picked by attrType, as the base total followed by the signed
 * enhancement total. Both totals come from Hero.GetTotalAttrVal, and the label changes only when
 * FitByType is called.
 */
using UnityEngine;

// 背包中一项属性（力量/耐力/智力/敏捷）的显示：基础值(+加成)
public class BackpackAttrbuite : MonoBehaviour
{
    public AttrType attrType;
    public UILabel valueLabel;

    public void FitByType(Hero hero)
    {
        if (hero == null)
        {
            return;
        }
        EquipAttribute baseAttr = hero.GetTotalAttrVal(AttrOperateAction.eGetBase);
        EquipAttribute enhanceAttr = hero.GetTotalAttrVal(AttrOperateAction.eGetEnhance);
        // A sign is always shown: with base 12, enhancement 5 gives 12(+5), -3 gives 12(-3) and 0
        // gives 12(+0).
        valueLabel.text = string.Format("{0}({1})", GetVal(baseAttr), GetVal(enhanceAttr).ToString("+#;-#;+0"));
    }

    int GetVal(EquipAttribute attr)
    {
        switch (attrType)
        {
            case AttrType.eStrength: return attr.strength;
            case AttrType.eStamina: return attr.stamina;
            case AttrType.eIntelligence: return attr.intelligence;
            case AttrType.eDex: return attr.dex;
        }
        // Any other attrType shows 0 for both numbers.
        return 0;
    }
}
