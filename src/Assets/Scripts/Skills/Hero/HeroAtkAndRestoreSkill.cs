/*
 * Hits every available monster with a holy-sanction effect and heals the owner by half the total
 * damage dealt, once per activation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroAtkAndRestoreSkill : SkillBase
{
    public HeroAtkAndRestoreSkill()
    {
        isTargetSelf = true;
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
            isUsed = true;
            int finalDmg = Hero.GetCurHero().GetFinalDmg(EquipSlot.eMainHand);
            List<Monster> monsterList = GameData.GetAvailableMonsterList();
            // The multiplier works out to 0.2 per monster: with 3 monsters and 10 base damage each
            // hit is ceil(0.6 × 10) = 6, and the heal below is ceil(0.5 × 6 × 3) = 9.
            finalDmg = Mathf.CeilToInt((0.2f + (monsterList.Count - 1) * 0.2f) * finalDmg);
            foreach (var monster in monsterList)
            {
                SkillFxManager.ShowHolySanctionFx(monster, finalDmg);
            }
            int restoreVal = Mathf.CeilToInt(0.5f * finalDmg * monsterList.Count);
            owner.RestoreHp(restoreVal);
        }
        
        return true;
    }
}
