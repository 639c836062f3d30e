/*
 * Converts the hero's whole magic value into armor, point for point, once per activation;
 * CheckIsTrigger blocks activation when MagicBltUI.MagicVal() is zero or less.
 */
using UnityEngine;

public class HeroArmorShieldSkill : SkillBase
{
    public HeroArmorShieldSkill()
    {
        isTargetSelf = true;
        isTargetActive = true;
        isClearByLevel = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        if (MagicBltUI.MagicVal() <= 0)
        {
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            // Read once so the same amount is both removed and granted; e.g. 12 magic becomes 12
            // armor and leaves 0.
            int val = MagicBltUI.MagicVal();
            MagicBltUI.DecreaseVal(val);
            Hero.GetCurHero().ForceRestoreArmor(val);

            isUsed = true;
        }

        return true;
    }
}
