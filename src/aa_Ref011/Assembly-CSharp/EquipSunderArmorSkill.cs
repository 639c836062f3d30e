/*
 * Applies an armor-rate debuff of attr.val to a Hero target on the first non-overlapping DoWork.
 * EndWork applies the negated value only if the skill was used, so the two calls cancel.
 */
using UnityEngine;

public class EquipSunderArmorSkill : MultiTargetsSkillBase
{
    public EquipSunderArmorSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
    }

    protected void SetEffect(float rate)
    {
        // The direct cast throws InvalidCastException if the target is not a Hero.
        Hero hero = (Hero)this.target;
        BaseAttribute baseAttribute = new global::BaseAttribute();
        baseAttribute.extAttr.armorRate = rate;
        hero.AttrMaxDebuff(baseAttribute);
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
