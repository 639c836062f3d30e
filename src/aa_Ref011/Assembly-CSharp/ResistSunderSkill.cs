/*
 * Cuts the target's resist rate by attr.val on the first non-overlapping DoWork that passes the
 * base check, and EndWork adds it back only if the skill was used. Every change writes a debug log
 * line. Unlike EquipCurseSkill, this class derives from SkillBase rather than the multi-target
 * base.
 */
using UnityEngine;

public class ResistSunderSkill : SkillBase
{
    public ResistSunderSkill()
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
            this.SetEffect(-1f * this.attr.val);
        }
        return true;
    }

    public override void EndWork()
    {
        if (this.isUsed)
        {
            this.SetEffect(this.attr.val);
        }
    }

    protected void SetEffect(float val)
    {
        BaseAttribute baseAttribute = new global::BaseAttribute();
        baseAttribute.extAttr.resistRate = val;
        this.target.AttrMaxEnhance(baseAttribute, true);
        Debug.Log("ResistSunderSkill trigger!");
    }
}
