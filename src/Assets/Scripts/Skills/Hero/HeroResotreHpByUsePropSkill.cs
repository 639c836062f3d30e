/*
 * Raises a static isEnable flag while the affix is active. GetEffectVal returns 5 plus 5% of the
 * hero's current HP, rounded up; e.g. HP 30 gives 5 + 2 = 7.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroResotreHpByUsePropSkill : AttributeAffixBase
{
    public static bool isEnable = false;

    public HeroResotreHpByUsePropSkill()
    {

    }

    public static int GetEffectVal()
    {
        return 5 + Mathf.CeilToInt(Hero.GetCurHero().Hp * 0.05f);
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
}
