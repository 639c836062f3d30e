/*
 * Monster skill that raises its owner's mgRate by attr.val while it lasts. MonsterMgSkill allows
 * it only once the owner's HP rate is at or below 0.8. MMgSkill applies +val on first use and -val
 * in EndWork.
 */
using UnityEngine;

public class MonsterMgSkill : MonsterSkillBySkillBase
{
    public MonsterMgSkill()
    {
    }

    protected override bool CheckTriggerState()
    {
        // An HpRate of 0.85 blocks the skill, while exactly 0.8 passes because the test is
        // strictly greater.
        if (this.owner.HpRate > 0.8f)
        {
            return false;
        }
        return true;
    }

    public override void GenerateSkill()
    {
        skill = new MMgSkill();
    }
}

public class MMgSkill : SkillBase
{
    public MMgSkill()
    {
        this.isTargetActive = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (!this.isUsed && !this.isOverlap)
        {
            this.isUsed = true;
            SetEffect(attr.val);
        }
        if (this.isOverlap & !this.isUsed)
        {
            this.isUsed = true;
        }
        return true;
    }

    public override void EndWork()
    {
        if (this.isUsed)
        {
            SetEffect(-1f * attr.val);
        }
    }

    protected void SetEffect(float val)
    {
        BaseAttribute BaseAttribute = new BaseAttribute();
        BaseAttribute.extAttr.mgRate = val;
        // Unlike the hurt-enhance skill, this change goes to the owner rather than the target.
        owner.AttrMaxEnhance(BaseAttribute, true);
        Debug.Log("MMgSkill trigger!");
    }
}
