/*
 * Adds 0.5 to the target's dodge rate and shows the dodge buff icon while active. Init applies it
 * at once through DoWork, and isUsed makes it apply only once. EndWork subtracts the same 0.5 only
 * when isUsed is set, so the rate returns to its earlier value.
 */
using UnityEngine;

public class HeroDodgeSkill : SkillBase
{
    public HeroDodgeSkill()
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

        DoWork();
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            SetEffect(0.5f);
            isUsed = true;
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDodgeCall, 1);
        }

        return true;
    }

    public override void EndWork()
    {
        if (isUsed)
        {
            SetEffect(-0.5f);
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDodgeCall, 0);
        }
    }

    public void SetEffect(float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dodgeRate = val;
        target.AttrMaxEnhance(attr, true);
    }
}
