/*
 * Deals repeating fire damage to a target, scaled from the owner's main-hand damage as captured
 * when the skill is first used. Without overlap, the first DoWork only captures that value. With
 * overlap, it also hits at once, and every later DoWork that passes the base check hits again.
 */
using UnityEngine;

public class BurningSkill : MultiTargetsSkillBase
{
    /// <summary>
    /// Every tick reuses this snapshot. For example, 20 times attr.val 0.5 gives 10, and the int
    /// cast drops any fraction.
    /// </summary>
    protected int dmgBase;

    public BurningSkill()
    {
        this.isTargetActive = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (!this.isUsed && !this.isOverlap)
        {
            this.dmgBase = this.owner.GetFinalDmg(EquipSlot.eMainHand);
            this.isUsed = true;
        }
        else if (!this.isUsed && this.isOverlap)
        {
            this.dmgBase = this.owner.GetFinalDmg(EquipSlot.eMainHand);
            this.isUsed = true;
            this.SetEffect((int)((float)this.dmgBase * this.attr.val));
        }
        else
        {
            this.SetEffect((int)((float)this.dmgBase * this.attr.val));
        }
        return true;
    }

    public override void EndWork()
    {
    }

    protected void SetEffect(int dmg)
    {
        this.target.BeMagicalAttacked(dmg, MagicType.eFire, false, true);
    }
}
