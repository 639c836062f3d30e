/*
 * Base for equipment-replacement affixes. SetOwner adds the affix to owner.equipReplaceAffixList
 * and UnInit removes it. AutoWork returns false for a null target or one in the died state.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipReplaceAffixBase : AffixSkillBase
{
    public EquipReplaceAffixBase()
    {
        usageType = AffixUsageType.eEquipReplace;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.equipReplaceAffixList.Add(this);
    }

    public override bool AutoWork()
    {

        if (target == null || target.state == ActorState.eDied)
        {
            return false;
        }
        return true;
    }

    protected override void UnInit()
    {    
        owner.equipReplaceAffixList.Remove(this);
    }
}
