/*
 * The first DoWork with a Hero target restores attr.val HP and returns true without running the
 * base check. Calls after that must pass the base check and then restore 0.05 through the
 * one-argument overload.
 */
using UnityEngine;

public class EquipTreatPlusSkill : SkillBase
{
    public EquipTreatPlusSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        Hero hero = (Hero)this.target;
        if (!this.isUsed && hero != null)
        {
            this.target.RestoreHp((float)this.attr.val, 5);
            this.isUsed = true;
            return true;
        }
        if (!base.DoWork())
        {
            return false;
        }
        if (hero != null)
        {
            hero.RestoreHp(0.05f);
            this.isUsed = true;
        }
        return true;
    }
}
