/*
 * Monster bleed skill. The first hit records the owner's final damage as dmgBase and turns on the
 * bleed debuff, and each later DoWork deals physical damage equal to dmgBase times attr.val,
 * rounded up. EndWork clears the debuff.
 */
using UnityEngine;

public class MonsterBleedingSkill : MonsterSkillBySkillBase
{
    public MonsterBleedingSkill()
    {
        this.isNeedAtk = true;
    }

    public override void GenerateSkill()
    {
        skill = MonsterSkillImpBase.AddInst(attr.skillType, typeof(MBleedingSkill));
    }
}

public class MBleedingSkill : MonsterSkillImpBase
{
    protected int dmgBase;

    public MBleedingSkill()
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
            // dmgBase is a snapshot, so later changes to the owner's damage do not change the
            // ticks.
            dmgBase = this.owner.GetFinalDmg(EquipSlot.eUnknow);
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eBleed, 1);
            return true;
        }
        // An overlapping first application only takes the snapshot and deals no damage on that
        // call.
        if (this.isOverlap & !this.isUsed)
        {
            dmgBase = this.owner.GetFinalDmg(EquipSlot.eUnknow);
            this.isUsed = true;
        }
        else
        {
            SetEffect(attr.val);
        }
        return true;
    }

    protected void SetEffect(float rate)
    {
        // With dmgBase 15 and rate 0.3, the product is 4.5, which rounds up to 5.
        int val = Mathf.CeilToInt((float)dmgBase * rate);
        target.BePhysicalAttacked(val, false, true);
    }

    public override void EndWork()
    {
        base.EndWork();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eBleed, 0);
    }
}
