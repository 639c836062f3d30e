/*
 * Gives the owner the eWitchDmgEnhance buff state while the affix is active; UnInit removes the
 * state and drops the affix from the owner's attrAffixList.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroWitchDmgEnhanceSkill : AttributeAffixBase
{
    public HeroWitchDmgEnhanceSkill()
    {

    }

    protected override bool Init()
    {
        owner.AddBuffState(ActorBuffState.eWitchDmgEnhance);
        return true;
    }

    protected override void UnInit()
    {
        owner.RemoveBuffState(ActorBuffState.eWitchDmgEnhance);
        owner.attrAffixList.Remove(this);
    }
}
