/*
 * Drives a regular SkillBase from a monster: GenerateSkill creates it once, and each DoWork that
 * passes the trigger-rate roll and CheckTriggerState casts it on the current hero and spends one
 * trigger.
 */
using UnityEngine;

public abstract class MonsterSkillBySkillBase : MonsterSkillBase
{
    protected SkillBase skill = null;
    public bool isNeedAtk = false;

    public abstract void GenerateSkill();

    protected SkillBaseAttribute GetSkillAttribute()
    {
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        // Zero cost means the cast charges the owner only Hero.skillCostBuff in SkillBase.Init.
        skillAttr.mpCost = 0;
        skillAttr.round = base.attr.round;
        skillAttr.val = base.attr.val;
        skillAttr.skillName = base.attr.skillName;
        skillAttr.skillDetail = base.attr.skillDetail;
        return skillAttr;
    }
    protected virtual bool CheckTriggerState()
    {
        if (isNeedAtk)
        {
            if(owner.beAttackActor != null)
            {
                return true;
            }
            return false;
        }

        return true;
    }
    public override bool DoWork()
    {
        if (isUsed == false)
        {
            isUsed = true;
            GenerateSkill();
        }
        if (skill != null)
        {
            if (CommonUtils.CheckRate(attr.triggerRate) && CheckTriggerState())
            {
                // isRoot makes a multi-target skill create a copy for each target, and
                // isSetReleaseState false leaves the owner's release-state slot untouched.
                skill.isRoot = true;
                skill.isSetReleaseState = false;
                skill.SetSkillAttr(GetSkillAttribute());
                skill.SetOwner(owner);
                skill.SetTarget(GetTargetHero());
                skill.AutoWork();

                DecTriggerCount();
            }
        }

		// This runs after the decrement, so with maxCount 2 the call that spends the second
		// trigger returns false and ends the skill.
		return base.DoWork();
    }
}
