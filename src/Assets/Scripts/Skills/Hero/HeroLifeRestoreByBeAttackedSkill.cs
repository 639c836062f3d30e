/*
 * Raises a static isEnable flag while this affix is active; UnInit clears it and removes the affix
 * from the owner's attrAffixList.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroLifeRestoreByBeAttackedSkill : AttributeAffixBase
{
    public static bool isEnable;

    public HeroLifeRestoreByBeAttackedSkill()
    {

    }

    protected override bool Init()
    {
        isEnable = true;
        return true;
    }

    protected override void UnInit()
    {
        isEnable = false;
        owner.attrAffixList.Remove(this);
    }

    /// <summary>
    /// Shared rate of 0.15; no roll is made in this class.
    /// </summary>
    public static float triggerRate = 0.15f;
}
