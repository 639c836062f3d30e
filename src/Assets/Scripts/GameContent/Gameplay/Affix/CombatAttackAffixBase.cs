/*
 * Base for attack-time affixes. SetOwner adds the affix to owner.combatAtkAffixList and UnInit
 * removes it. AutoWork returns false for a null or dead target, and subclasses check that before
 * acting.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatAttackAffixBase : AffixSkillBase
{
    public CombatAttackAffixBase()
    {
        usageType = AffixUsageType.eCombatAttack;
    }

    public override void SetOwner(Actor actor) 
    {
        base.SetOwner(actor);
        owner.combatAtkAffixList.Add(this);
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
        owner.combatAtkAffixList.Remove(this);
    }

}
