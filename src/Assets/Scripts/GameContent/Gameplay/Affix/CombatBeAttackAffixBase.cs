/*
 * Base for being-attacked affixes. SetOwner registers the affix in owner.combatBeAtkAffixList and
 * UnInit unregisters it. AutoWork refuses when the target is null or in the died state.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatBeAttackAffixBase : AffixSkillBase
{
    public CombatBeAttackAffixBase()
    {
        usageType = AffixUsageType.eCombatBeAttack;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.combatBeAtkAffixList.Add(this);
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
        owner.combatBeAtkAffixList.Remove(this);
    }


}
