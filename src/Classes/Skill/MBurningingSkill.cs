/*
 * Monster burning skill with the same flow as the bleed skill, but its damage is fire magic. The
 * first hit snapshots the owner's final damage and sets the eBleed debuff entry to 1. Later calls
 * deal dmgBase times attr.val, rounded up, as fire damage, and EndWork sets that entry back to 0.
 */
using UnityEngine;

public class MonsterBurningSkill : MonsterSkillBySkillBase
{
    public MonsterBurningSkill()
    {
        this.isNeedAtk = true;
    }

    public override void GenerateSkill()
    {
        skill = MonsterSkillImpBase.AddInst(attr.skillType, typeof(MBurningingSkill));
    }
}

public class MBurningingSkill : MonsterSkillImpBase
{
    protected int dmgBase;

    public MBurningingSkill()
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
            dmgBase = this.owner.GetFinalDmg(EquipSlot.eUnknow);
            this.isUsed = true;
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eBleed, 1);
            return true;
        }
        if (this.isOverlap & !this.isUsed)
        {
            // An overlapping first use snapshots the damage but deals none on this call.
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
        // With dmgBase 20 and rate 0.25, the result is exactly 5, while dmgBase 21 gives 5.25,
        // which rounds up to 6.
        int val = Mathf.CeilToInt((float)dmgBase * rate);
        target.BeMagicalAttacked(val, MagicType.eFire, false, true);
    }

    public override void EndWork()
    {
        base.EndWork();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eBleed, 0);
    }
}
