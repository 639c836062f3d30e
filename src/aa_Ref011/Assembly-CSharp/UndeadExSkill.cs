/*
 * Gives the owner the eUndeadEx buff state for the skill's lifetime. Init adds the state and sets
 * the buff manager's eUndeadEx flag to 1, while EndWork removes the state and sets the flag to 0.
 * If base.Init fails, Init returns before touching either, and DoWork only runs the base check.
 */
using UnityEngine;

public class UndeadExSkill : SkillBase
{
    public UndeadExSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
        this.buffType = global::BuffType.eBuff;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        this.owner.AddBuffState(ActorBuffState.eUndeadEx);
        global::BuffManagerBase.GetInstance().setBuff(ActorBuffState.eUndeadEx, 1);
        if (!this.isUsed)
        {
            this.isUsed = true;
        }
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        return true;
    }

    public override void EndWork()
    {
        this.owner.RemoveBuffState(ActorBuffState.eUndeadEx);
        global::BuffManagerBase.GetInstance().setBuff(ActorBuffState.eUndeadEx, 0);
    }
}
