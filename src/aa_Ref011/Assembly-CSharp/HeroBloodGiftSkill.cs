using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sets the static isEnable flag while the affix is active and clears it on UnInit, which also
/// removes the affix from the owner's list. Because the flag is static, all instances share it.
/// </summary>
public class HeroBloodGiftSkill : AttributeAffixBase
{
    public static float triggerRate = 0.15f;

    public static bool isEnable;

    public HeroBloodGiftSkill()
    {
    }

    protected override bool Init()
    {
        HeroBloodGiftSkill.isEnable = true;
        return true;
    }

    protected override void UnInit()
    {
        HeroBloodGiftSkill.isEnable = false;
        this.owner.attrAffixList.Remove(this);
    }
}
