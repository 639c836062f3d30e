/*
 * Self-targeted prop that clears poison by calling MPosionSkill.ForceUninit on the registered
 * poison skill.
 */
using UnityEngine;

public class AntiPoisonSkill : PropSkillBase
{
    public AntiPoisonSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        MPosionSkill.ForceUninit();
        return true;
    }
}
