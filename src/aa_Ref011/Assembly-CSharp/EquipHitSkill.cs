/*
 * Adds the eHitCall buff state to the owner on every DoWork that passes the base check. EndWork is
 * empty, so nothing in this class removes that state.
 */
using UnityEngine;

public class EquipHitSkill : SkillBase
{
    public EquipHitSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (!this.isUsed)
        {
            this.isUsed = true;
        }
        this.owner.AddBuffState(ActorBuffState.eHitCall);
        return true;
    }

    public override void EndWork()
    {
    }
}
