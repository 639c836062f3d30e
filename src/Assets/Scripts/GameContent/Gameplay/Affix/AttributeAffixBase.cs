/*
 * Stat-changing affix that targets itself by default. SetTarget's Init applies the rolled
 * affectVal through SetEffect. UnInit applies the negated value to undo it and drops the affix
 * from owner.attrAffixList, which SetOwner filled.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttributeAffixBase : AffixSkillBase
{
    public bool isAutoRefresh = false;
    public bool isShowBuff = false;

    public AttributeAffixBase()
    {
        isTargetSelf = true;
        usageType = AffixUsageType.eAttribute;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.attrAffixList.Add(this);
    }

    virtual protected void SetEffect(float val)
    {

    }

    protected override bool Init()
    {    
        SetEffect(affectVal);
        return true;
    }

    protected override void UnInit()
    {
        SetEffect(affectVal*-1f);    
        owner.attrAffixList.Remove(this);
    }
}
