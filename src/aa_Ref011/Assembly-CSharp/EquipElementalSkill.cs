/*
 * Switches the owner to magical attacks of the type given at construction. The first passing
 * DoWork sets isEnchanting and pushes the attack mode once, and EndWork clears the flag and pops
 * once if the skill was used, keeping the push and pop paired.
 */
using UnityEngine;

public class EquipElementalSkill : SkillBase
{
    protected MagicType magicType;

    public EquipElementalSkill(MagicType type)
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
        this.magicType = type;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (!this.isUsed)
        {
            this.owner.isEnchanting = true;
            this.owner.AttackModePush(AttackMode.eMagicAttack, this.magicType);
            this.isUsed = true;
        }
        return true;
    }

    public override void EndWork()
    {
        if (this.isUsed)
        {
            this.owner.isEnchanting = false;
            this.owner.AttackModePop();
        }
    }
}
