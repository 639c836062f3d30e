/*
 * Puts the bleed debuff state on the target when applied, deals physical damage of attr.val cut to
 * an int on later runs, and removes the state when the skill ends.
 */
using UnityEngine;

public class BleedingSkill : MultiTargetsSkillBase
{
	public BleedingSkill(){
        isTargetActive = true;
        buffType = BuffType.eDebuff;
	}
    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        // The first run only flags the skill as used, so damage starts on the next run; a recast
        // onto the same target damages at once.
        if (isUsed == false && isOverlap == false)
        {
            isUsed = true;
        }
        else if (isUsed == false && isOverlap == true)
        {
            isUsed = true;
            SetEffect((int)attr.val);
        }
        else
        {
            SetEffect((int)attr.val);
        }
        return true;

    }
    public override void EndWork()
    {
        target.RemoveDebuffState(ActorDebuffState.eBleed);
    }
    /// <summary>
    /// The int cast truncates, so attr.val 7.9 deals 7.
    /// </summary>
    protected void SetEffect(int dmg)
    {
		target.BePhysicalAttacked(dmg, false, false);
    }
    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        target.AddDebuffState(ActorDebuffState.eBleed, true);
        return true;
    }
}
