/*
 * Self-targeted prop that turns all of the current hero's armor into health: the armor value is
 * removed, then restored as the same amount of HP.
 */
using UnityEngine;

public class Armor2HpSkill : PropSkillBase
{
    public Armor2HpSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            Hero hero = Hero.GetCurHero();
            // The hero is fetched separately, while the alive check above uses target.
            int val = hero.CurArmor;
            hero.LoseArmor(val);
            hero.RestoreHp(val);
            return true;
        }
        return false;
    }
}
