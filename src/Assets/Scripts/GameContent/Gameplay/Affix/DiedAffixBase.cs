/*
 * Death-time affix that targets its owner by default. SetOwner adds it to owner.diedAffixList and
 * UnInit removes it from that list.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiedAffixBase : AffixSkillBase
{
    public bool isRebirth = false;

    public DiedAffixBase()
    {
        isTargetSelf = true;
        usageType = AffixUsageType.eDied;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.diedAffixList.Add(this);
    }
    protected override void UnInit()
    {
        owner.diedAffixList.Remove(this);
    }
}
