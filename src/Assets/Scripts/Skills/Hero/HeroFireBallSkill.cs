/*
 * Fires one fireball at the target for half the hero's main-hand damage, rounded up, once per
 * activation; e.g. 7 gives 4.
 */
using UnityEngine;

public class HeroFireBallSkill : SkillBase
{
    public HeroFireBallSkill()
    {
        isTargetActive = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            int dmg = Mathf.CeilToInt(Hero.GetCurHero().GetFinalDmg(EquipSlot.eMainHand) * 0.5f);
            SkillFxManager.FireBallShot(owner, target, 1, dmg);

            isUsed = true;
        }

        return true;
    }
}
