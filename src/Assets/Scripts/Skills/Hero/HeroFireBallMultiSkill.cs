/*
 * Fires a random number of fireballs at the target, each carrying the hero's full main-hand
 * damage, once per activation.
 */
using System;
using UnityEngine;

public class HeroFireBallMultiSkill : SkillBase
{
    public HeroFireBallMultiSkill()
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
            int dmg = Hero.GetCurHero().GetFinalDmg(EquipSlot.eMainHand);
            int magicCount = 1;
            // Float Random.Range includes both ends; the bands give 8 shots up to 0.08, 4 up to
            // 0.2, 2 up to 0.4 and 1 otherwise, about 8%, 12%, 20% and 60%.
            float val = UnityEngine.Random.Range(0.00f, 1.00f);
            if (val >= 0.00f && val <= 0.08f)
            {
                magicCount = 8;
            }
            else if (val > 0.08f && val <= 0.2f)
            {
                magicCount = 4;
            }
            else if (val > 0.2f && val <= 0.4f)
            {
                magicCount = 2;
            }

            SkillFxManager.FireBallShot(owner, target, magicCount, dmg);
            
            isUsed = true;
        }

        return true;
    }
}
