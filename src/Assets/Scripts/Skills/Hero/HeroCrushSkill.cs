/*
 * Adds 1 to the owner's attack rate and sets owner.isCrushBlockGrid while active, showing the
 * crush buff icon. The flag also blocks a second activation: Init returns false without changing
 * anything when the flag is already set. EndWork removes the bonus if it was applied and always
 * clears the flag.
 */
using UnityEngine;

public class HeroCrushSkill : SkillBase
{
    public HeroCrushSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
        buffType = BuffType.eBuff;
    }

    protected override bool Init()
    {
        if (!owner.isCrushBlockGrid)
        {
            owner.isCrushBlockGrid = true;
        }
        else
        {
            return false;
        }

        // If isUsed still reflects an earlier application, its +1 is taken back before base.Init
        // so the bonus does not stack.
        if (isUsed)
        {
            SetEffect(-1);
        }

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
            SetEffect(1);
            isUsed = true;
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCrush, 1);
        }

        return true;
    }

    public override void EndWork()
    {
        if (isUsed)
        {
            SetEffect(-1);
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCrush, 0);
        }

        owner.isCrushBlockGrid = false;
    }

    protected void SetEffect(float rate)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = rate;
        owner.AttrMaxEnhance(attr, true);
    }
}
