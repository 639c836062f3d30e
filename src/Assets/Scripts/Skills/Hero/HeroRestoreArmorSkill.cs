/*
 * When an attacked target has died, restores effectVal (5) armor to the owner with chance
 * triggerRate (0.2) through CommonUtils.CheckRate; it returns false only when there is no target.
 */
using UnityEngine;

public class HeroRestoreArmorSkill : CombatAttackAffixBase
{
    public int effectVal = 5;
    public float triggerRate = 0.2f;

    public HeroRestoreArmorSkill()
    {

    }

    public override bool AutoWork()
    {
        if (target == null)
        {
            return false;
        }

        if (target.state == ActorState.eDied)
        {
            if (CommonUtils.CheckRate(triggerRate))
            {
                owner.ForceRestoreArmor(effectVal);
            }
        }

        return true;
    }
}
