/*
 * Converts MP to HP on a Hero target by attr.val and then calls AutoWork before returning the base
 * DoWork result. SetTarget skips targeting while the owner's HP is full, and the direct cast
 * throws for a non-Hero target.
 */
using UnityEngine;

public class EquipMpToHpSkill : SkillBase
{
    public EquipMpToHpSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
    }

    public override void SetTarget(Actor actor)
    {
        if (this.owner.IsFullHp())
        {
            return;
        }
        base.SetTarget(actor);
    }

    public override bool DoWork()
    {
        Hero hero = (Hero)this.target;
        if (hero != null)
        {
            hero.MpToHp((float)this.attr.val, 0);
            this.isUsed = true;
            this.AutoWork();
        }
        return base.DoWork();
    }
}
