/*
 * Affix kept in owner.roundAffixList. SetOwner checks IndexOf first, so calling it twice for one
 * owner adds no duplicate, and UnInit removes the entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoundAffixBase : AffixSkillBase
{
    public RoundAffixBase()
    {
        usageType = AffixUsageType.eRound;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        if(owner.roundAffixList.IndexOf(this) == -1)
        {
        owner.roundAffixList.Add(this);
        }
    }

    protected override void UnInit()
    {
        owner.roundAffixList.Remove(this);
    }
}
