/*
 * Converts HP to MP on a Hero target by attr.val on each DoWork, then returns the base result.
 * SetTarget skips targeting entirely while the owner's MP is already full.
 */
using UnityEngine;

public class EquipHptoMpSkill : SkillBase
{
    public EquipHptoMpSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
    }

    public override void SetTarget(Actor actor)
    {
        if (this.owner.IsFullMp())
        {
            return;
        }
        base.SetTarget(actor);
    }

    public override bool DoWork()
    {
        // The direct cast throws for a non-Hero target, while a null target simply skips the
        // conversion.
        Hero hero = (Hero)this.target;
        if (hero != null)
        {
            hero.HpToMp((float)this.attr.val, 0);
            this.isUsed = true;
        }
        return base.DoWork();
    }
}
