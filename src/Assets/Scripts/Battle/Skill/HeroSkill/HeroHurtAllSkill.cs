/*
 * Deals one burst of damage, guarded by isUsed, to every live visible monster. The owner takes the
 * same amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroHurtAllSkill : SkillBase
{
    public HeroHurtAllSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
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
            List<Monster> availableList = GameData.GetAvailableMonsterList();

            AudioManager.GetInstance().PlayMotoSkillSound();

            // The damage is half the current hero's main-hand damage, rounded up; for example, 15
            // gives 8. The owner loses this amount once, however many monsters were hit.
            int dmg = Mathf.CeilToInt(Hero.GetCurHero().GetFinalDmg(EquipSlot.eMainHand) * 0.5f);
            foreach (Monster monster in availableList)
            {
                if (monster != null && monster.state != ActorState.eDied)
                {
                    SkillFxManager.ShowNecromancerManiaSkill(monster.transform.localPosition);

                    monster.LoseHp(dmg);
                }
            }

            owner.LoseHp(dmg);

            isUsed = true;
        }

        return true;
    }
}
