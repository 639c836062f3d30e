/*
 * Raises the target's mgRate by attr.val once, on the first DoWork that passes the base check
 * without overlap. EndWork subtracts the same amount only if it was applied, and the constructor
 * marks the skill as self-targeted.
 */
using UnityEngine;

public class EquipDefendSkill : SkillBase
{
    public EquipDefendSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
    }

    protected void SetEffect(float rate)
    {
        BaseAttribute baseAttribute = new global::BaseAttribute();
        baseAttribute.extAttr.mgRate = rate;
        this.target.AttrMaxEnhance(baseAttribute, true);
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (!this.isUsed && !this.isOverlap)
        {
            this.SetEffect(this.attr.val);
            this.isUsed = true;
        }
        return true;
    }

    public override void EndWork()
    {
        if (this.isUsed)
        {
            this.SetEffect(-1f * this.attr.val);
        }
    }
}
