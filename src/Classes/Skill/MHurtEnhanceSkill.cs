/*
 * Monster skill that lowers the target's mgRate by attr.val on first use and adds it back in
 * EndWork, so the change lasts only while the skill is active.
 */
using UnityEngine;

public class MonsterHurtEnhanceSkill : MonsterSkillBySkillBase
{
    public MonsterHurtEnhanceSkill()
    {
    }

    public override void GenerateSkill()
    {
        skill = new MHurtEnhanceSkill();
    }
}

public class MHurtEnhanceSkill : SkillBase
{
    public MHurtEnhanceSkill()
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
            SetEffect(-1f * attr.val);
        }
        // An overlapping first call marks the skill used without applying the change on this call.
        if (this.isOverlap & !this.isUsed)
        {
            this.isUsed = true;
        }
        return true;
    }

    public override void EndWork()
    {
        // The add-back is guarded by isUsed, so val 0.1 gives -0.1 on use and +0.1 here.
        if (this.isUsed)
        {
            SetEffect(attr.val);
        }
    }

    protected void SetEffect(float val)
    {
        BaseAttribute BaseAttribute = new BaseAttribute();
        BaseAttribute.extAttr.mgRate = val;
        target.AttrMaxEnhance(BaseAttribute, true);
        Debug.Log("MHurtEnhanceSkill trigger!");
    }
}
