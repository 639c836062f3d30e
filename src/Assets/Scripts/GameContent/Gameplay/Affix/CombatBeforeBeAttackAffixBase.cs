/*
 * Base for affixes run before being attacked. SetOwner registers the affix in
 * owner.combatBeforeBeAtkAffixList and UnInit removes it. AutoWork returns false whenever the
 * target is null or in the died state.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatBeforeBeAttackAffixBase : AffixSkillBase
{
    public CombatBeforeBeAttackAffixBase()
    {
        usageType = AffixUsageType.eCombatBeforeBeAttack;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.combatBeforeBeAtkAffixList.Add(this);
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
        owner.combatBeforeBeAtkAffixList.Remove(this);
    }
}
