/*
 * Self-targeted prop that heals its owner by the prop's effectVal, truncated to an int, so 30.9
 * restores 30.
 */
using UnityEngine;

public class BloodBottleSkill : PropSkillBase
{
    public BloodBottleSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        owner.RestoreHp((int)attr.effectVal);
        return true;
    }
}
