/*
 * Adds thunder damage to the owner's attacks. A successful DoWork pushes a thunder magic attack
 * mode, unless an enchant is already active. EndWork clears the flag and pops a mode.
 */
using UnityEngine;

public class ThunderEnchantingSkill : SkillBase
{
    public ThunderEnchantingSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (!this.isUsed)
        {
            this.isUsed = true;
        }
        if (!this.owner.isEnchanting)
        {
            this.owner.isEnchanting = true;
            this.owner.AttackModePush(AttackMode.eMagicAttack, MagicType.eThunder);
        }
        return true;
    }

    public override void EndWork()
    {
        // The pop depends only on isUsed, not on whether this skill's DoWork pushed a mode.
        if (this.isUsed)
        {
            this.owner.isEnchanting = false;
            this.owner.AttackModePop();
        }
    }
}
