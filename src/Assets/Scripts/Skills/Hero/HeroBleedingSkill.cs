/*
 * Deals physical damage from the owner to the skill's target based on the owner's main-hand
 * damage: 90% on the first DoWork of an activation and 17% on each later one.
 */
using UnityEngine;

public class HeroBleedingSkill : MultiTargetsSkillBase
{
    public HeroBleedingSkill()
    {
        isTargetActive = true;
        isClearByLevel = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            SetEffect(0.9f);
            isUsed = true;

            return true;
        }

        SetEffect(0.17f);

        return true;
    }

    /// <summary>
    /// Empty, so the base EndWork does not run.
    /// </summary>
    public override void EndWork()
    {

    }

    protected void SetEffect(float rate)
    {
        // Rounded up with a floor of 1; e.g. 10 gives 9 first, then ceil(1.7) = 2.
        int dmg = Mathf.CeilToInt(owner.GetFinalDmg(EquipSlot.eMainHand) * rate);
        if (dmg <= 0)
        {
            dmg = 1;
        }
        target.BePhysicalAttacked(owner, dmg, EquipSlot.eMainHand, false, true);
    }
}
