/*
 * Poisons a target. Init adds the poison debuff state, each later DoWork that passes the base
 * check deals attr.val truncated to an int as poison damage, and EndWork removes the state.
 * Without overlap, the first DoWork only marks the skill used; with overlap, it also hits.
 */
using UnityEngine;

public class PoisonSkill : MultiTargetsSkillBase
{
    public PoisonSkill()
    {
        this.isTargetActive = true;
        this.buffType = global::BuffType.eDebuff;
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
        }
        else if (!this.isUsed && this.isOverlap)
        {
            this.isUsed = true;
            // For example, attr.val 3.7 gives 3 damage.
            this.SetEffect((int)this.attr.val);
        }
        else
        {
            this.SetEffect((int)this.attr.val);
        }
        return true;
    }

    public override void EndWork()
    {
        this.target.RemoveDebuffState(ActorDebuffState.ePoison);
    }

    protected void SetEffect(int dmg)
    {
        this.target.BeMagicalAttacked(dmg, MagicType.ePoison, false, true);
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        this.target.AddDebuffState(ActorDebuffState.ePoison, true);
        return true;
    }
}
