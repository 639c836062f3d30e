/*
 * Monster curse that counts stacks and, once overlapCount reaches 5, lowers the target's hp rate
 * by attr.val, then restores it when the skill ends. The enable flag is static, so it is shared by
 * every MCurseSkill instance.
 */
using UnityEngine;

public class MonsterCurseSkill : MonsterSkillBySkillBase
{
    public MonsterCurseSkill()
    {
        this.isNeedAtk = true;
    }

    public override void GenerateSkill()
    {
        skill = MonsterSkillImpBase.AddInst(attr.skillType, typeof(MCurseSkill));
    }
}

public class MCurseSkill : MonsterSkillImpBase
{
    public MCurseSkill()
    {
        this.isTargetActive = true;
    }

    /// <summary>
    /// Applies the penalty once per enable: after isEnable turns true, further calls do nothing
    /// until EndWork or a fresh first use resets the flag.
    /// </summary>
    protected void CheckState()
    {
        if (!isEnable)
        {
            if (this.overlapCount >= 5 )
            {
                isEnable = true;
                SetEffect(-1f * attr.val);
            }
        }
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (!this.isUsed && !this.isOverlap)
        {
            // A fresh first application resets the shared flag before the stack check, so this
            // instance starts counting from a disabled state.
            isEnable = false;
            this.isUsed = true;
            CheckState();
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eTakeAdvantage, 1);
            return true;
        }
        if (this.isOverlap & !this.isUsed)
        {
            this.isUsed = true;
        }
        CheckState();
        return true;
    }

    public override void EndWork()
    {
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eTakeAdvantage, 0);
        // The reversal runs only after the penalty was applied, so this +val matches the earlier
        // -val, for example -0.2 followed by +0.2 for val 0.2.
        if (this.isUsed && isEnable)
        {
            SetEffect(attr.val);
            isEnable = false;
        }
    }

    protected void SetEffect(float rate)
    {
        BaseAttribute BaseAttribute = new BaseAttribute();
        BaseAttribute.extAttr.hpRate = rate;
        target.AttrMaxEnhance(BaseAttribute, true);
        Debug.Log("MCurseSkill trigger!");
    }

    protected static bool isEnable = false;
}
