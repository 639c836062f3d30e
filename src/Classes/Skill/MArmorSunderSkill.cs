/*
 * Monster skill that, on attack, makes the target lose armor at the rate attr.val.
 * MonsterArmorSunderSkill only creates the implementation through MonsterSkillImpBase.AddInst,
 * keyed by skill type. MArmorSunderSkill applies the loss and a shield-broken effect only on a
 * first, non-overlapping use, and an overlapping first call just marks it used.
 */
using UnityEngine;

public class MonsterArmorSunderSkill : MonsterSkillBySkillBase
{
    public MonsterArmorSunderSkill()
    {
        this.isNeedAtk = true;
    }

    public override void GenerateSkill()
    {
        skill = MonsterSkillImpBase.AddInst( attr.skillType, typeof(MArmorSunderSkill));
    }
}

public class MArmorSunderSkill : MonsterSkillImpBase
{
    public MArmorSunderSkill()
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
            SetEffect(attr.val);
            SkillFxManager.ShowShieldBrokenFx();
            return true;
        }
        if (this.isOverlap & !this.isUsed)
        {
            this.isUsed = true;
        }
        return true;
    }

    /// <summary>
    /// The empty override means armor that was lost is not given back when the skill ends.
    /// </summary>
    public override void EndWork()
    {
    }

    protected void SetEffect(float val)
    {
        target.LoseArmorByRate(val);
        Debug.Log("ArmorSunderSkill trigger!");
    }
}
