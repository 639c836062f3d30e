/*
 * Runs as soon as a target is set. If the living, unsuspended target gets an empty list from
 * GridWork.Get4GridList at its matrix position, it loses 1 hp, drops no soul, and the round-end
 * check runs.
 */
using UnityEngine;

public class DeathByGridAffix : EventAffixBase
{
    public DeathByGridAffix()
    {
        isTargetSelf = true;
    }

    public override void SetTarget(Actor actor)
    {
        base.SetTarget(actor);
        AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (target != null && target.state != ActorState.eDied
            && GridWork.Get4GridList(target.MatrixPos).Count == 0
            && !isSuspend)
        {
            target.LoseHp(1);
            ((Monster)target).IsDropSoul = false;
            ((Monster)target).CheckRoundEnd(false);
        }

        Debug.Log("DeathByGridAffix trigger!");
        return true;
    }
}
