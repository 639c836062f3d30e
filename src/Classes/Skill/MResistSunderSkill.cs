/*
 * Monster skill that, on attack, lowers the target's resistRate by attr.val and shows the
 * resist-sunder debuff, then restores both when it ends. The first non-overlapping use applies
 * -val and sets the debuff entry to 1, while an overlapping first use only marks the skill used.
 */
using UnityEngine;

public class MonsterResistSunderSkill : MonsterSkillBySkillBase
{
    public MonsterResistSunderSkill()
    {
        this.isNeedAtk = true;
    }

    public override void GenerateSkill()
    {
        skill = new MResistSunderSkill();
    }
}

public class MResistSunderSkill : SkillBase
{
    public MResistSunderSkill()
    {
        this.isTargetActive = true;
        this.isClearByLevel = true;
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
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eResistSunder, 1);
            return true;
        }
        if (this.isOverlap & !this.isUsed)
        {
            this.isUsed = true;
        }
        return true;
    }

    public override void EndWork()
    {
        // The debuff entry is always cleared, but the +val reversal runs only when isUsed,
        // matching the earlier -val, for example -0.3 then +0.3.
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eResistSunder, 0);
        if (this.isUsed)
        {
            SetEffect(attr.val);
        }
    }

    protected void SetEffect(float val)
    {
        BaseAttribute BaseAttribute = new BaseAttribute();
        BaseAttribute.extAttr.resistRate = val;
        target.AttrMaxEnhance(BaseAttribute, true);
        Debug.Log("ResistSunderSkill trigger!");
    }
}
