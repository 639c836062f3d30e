using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Init passes 1 to BloodItem.SetRateVal without calling base.Init. UnInit passes -1 and removes
/// the affix from the owner's attribute affix list.
/// </summary>
public class HeroBloodEnhanceSkill : AttributeAffixBase
{
    public HeroBloodEnhanceSkill()
    {
    }

    protected override bool Init()
    {
        BloodItem.SetRateVal(1f);
        return true;
    }

    protected override void UnInit()
    {
        BloodItem.SetRateVal(-1f);
        this.owner.attrAffixList.Remove(this);
    }
}
