/*
 * Wraps an affix skill for a monster. The first DoWork creates it through GenerateAffix, gives it
 * fixed attribute values, the owner and the current hero, and then runs the normal trigger check.
 * Each later DoWork spends a trigger, detaches the affix from its target and returns false.
 */
using UnityEngine;

public abstract class MonsterSkillByAffixBase : MonsterSkillBase
{
    protected AffixSkillBase affixSkill = null;

    public abstract void GenerateAffix();

    protected AffixBaseAttribute GetAffixAttribute()
    {
        AffixBaseAttribute attr = new AffixBaseAttribute();
        // Both bounds get attr.val, so the affix value is fixed.
        attr.maxVal = attr.minVal = base.attr.val;
        attr.triggerRate = base.attr.triggerRate;
        attr.round = base.attr.round;
        return attr;
    }

    public override bool DoWork()
    {
        if (isUsed == false)
        {
            isUsed = true;
            GenerateAffix();
        }
        else
        {
			DecTriggerCount();
            if (affixSkill != null)
            {
                affixSkill.RemoveTarget();
            }
            return false;
        }

        if (affixSkill != null)
        {
            affixSkill.SetAffixAttr(GetAffixAttribute());
            affixSkill.SetOwner(owner);
            affixSkill.SetTarget(GetTargetHero());
        }
        return base.DoWork();
    }

}
