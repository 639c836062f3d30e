/*
 * Base for affixes run before attacking. SetOwner adds the affix to owner.combatBeforeAtkAffixList
 * and UnInit removes it. AutoWork returns false whenever the target is missing or already dead.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatBeforeAttackAffixBase : AffixSkillBase
{
    public CombatBeforeAttackAffixBase()
    {
        usageType = AffixUsageType.eCombatBeforeAttack;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.combatBeforeAtkAffixList.Add(this);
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
        owner.combatBeforeAtkAffixList.Remove(this);
    }

}
