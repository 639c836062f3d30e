/*
 * Raises MagicBltUI's extra max level by 10 on Init and lowers it by 10 on UnInit, so each Init
 * needs exactly one UnInit.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroSoulMaxUpSkill : AttributeAffixBase
{
    public HeroSoulMaxUpSkill()
    {

    }

    protected override bool Init()
    {
        MagicBltUI.IncMaxLvExtra(10);
        return true;
    }

    protected override void UnInit()
    {
        MagicBltUI.IncMaxLvExtra(-10);
        owner.attrAffixList.Remove(this);
    }
}
