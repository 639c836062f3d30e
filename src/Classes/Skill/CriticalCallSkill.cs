/*
 * Self-targeted prop that gives its owner the hit-call and critical-call buff states and sets the
 * critical-call entry in the buff manager to 1.
 */
using UnityEngine;

public class CriticalCallSkill : PropSkillBase
{
    public CriticalCallSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        owner.AddBuffState(ActorBuffState.eHitCall);
        owner.AddBuffState(ActorBuffState.eCriticalCall);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCriticalCall, 1);
        return true;
    }
}
