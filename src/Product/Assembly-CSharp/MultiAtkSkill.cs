/*
 * Prop skill that plays the bottle goblin attack on the target with 1 to 5 hits, since the integer
 * Range excludes 6.
 */
using UnityEngine;

public class MultiAtkSkill : PropSkillBase
{
    public MultiAtkSkill()
    {
        isTargetActive = true;
    }

    public override bool DoWork()
    {
        // Stops if the base step reports failure.
        if (!base.DoWork()) {
            return false;
        }

        int dmg = Hero.GetCurHero().GetFinalDmg(EquipSlot.eMainHand);

        SkillFxManager.ShowBottleGoblinSkill(target, Random.Range(1, 6), dmg);

        return true;
    }
}
