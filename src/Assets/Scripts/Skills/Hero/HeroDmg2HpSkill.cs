/*
 * Gives the owner the eDmg2Hp buff state and its icon for the life of the skill; Init adds both
 * and EndWork removes both.
 */
using UnityEngine;

public class HeroDmg2HpSkill : SkillBase
{
    public HeroDmg2HpSkill()
    {
        isTargetSelf = true;
        isTargetActive = true;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        owner.AddBuffState(ActorBuffState.eDmg2Hp);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDmg2Hp, 1);
        return true;
    }

    public override bool DoWork()
    {
        // isUsed is set before base.DoWork runs, and the base result is returned as is.
        if (!isUsed)
        {
            isUsed = true;
        }

        return base.DoWork();
    }

    public override void EndWork()
    {
        owner.RemoveBuffState(ActorBuffState.eDmg2Hp);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDmg2Hp, 0);
    }
}
