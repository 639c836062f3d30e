/*
 * Keeps the eDebuffAntiByProp buff state on the owner for the skill's lifetime. Init adds the
 * state to the owner and sets the buff manager's flag for it to 1, while EndWork removes the state
 * and sets the flag to 0. If base.Init fails, Init returns before touching either, and DoWork does
 * nothing beyond the base check.
 */
using UnityEngine;

public class DebuffAntiSkill : SkillBase
{
    public DebuffAntiSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
        this.isClearByLevel = true;
        this.buffType = global::BuffType.eBuff;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        this.owner.AddBuffState(ActorBuffState.eDebuffAntiByProp);
        global::BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDebuffAntiByProp, 1);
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
        this.owner.RemoveBuffState(ActorBuffState.eDebuffAntiByProp);
        global::BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDebuffAntiByProp, 0);
    }
}
