using UnityEngine;

/// <summary>
/// Raises mgRate by attr.val on the owner itself, not on the target, the first time a
/// non-overlapping DoWork passes the base check. EndWork lowers it again only if the skill was
/// used, and each change writes a debug log line.
/// </summary>
public class MgSkill : SkillBase
{
    public MgSkill()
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
            this.SetEffect(this.attr.val);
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

    protected void SetEffect(float val)
    {
        BaseAttribute baseAttribute = new global::BaseAttribute();
        baseAttribute.extAttr.mgRate = val;
        this.owner.AttrMaxEnhance(baseAttribute, true);
        Debug.Log("MgSkill trigger!");
    }
}
