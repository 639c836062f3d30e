/*
 * Adds physical damage to the hero for each monster seen wounded while the skill is active: 2 per
 * newly wounded monster plus a flat 4 on the first application. monsterList remembers which
 * monsters have been counted, so each counts once per activation. EndWork subtracts the total
 * dmgExtra and clears the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroAtkSkill : SkillBase
{
    protected int dmgExtra;
    protected const int baseDmg = 4;
    protected List<Monster> monsterList = new List<Monster>();

    public HeroAtkSkill()
    {
        isTargetSelf = true;
        isTargetActive = true;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        monsterList.Clear();
        DoWork();
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        int count = 0;
        List<Monster> availableList = GameData.GetAvailableMonsterList();
        for (int i = 0; i < availableList.Count; i++)
        {
            var item = availableList[i];
            // HpRate below 1 counts as wounded; e.g. two newly wounded monsters on the first call
            // give 2 × 2 + 4 = 8.
            if (item.HpRate < 1 && monsterList.IndexOf(item) == -1)
            {
                count++;
                monsterList.Add(item);
            }
        }
        int deltaDmg = count * 2;
        dmgExtra += deltaDmg;

        if (!isUsed)
        {
            isUsed = true;
            dmgExtra += 4;
            deltaDmg += 4;
        }
        SetEffect(deltaDmg);
        
        return true;
    }

    public override void EndWork()
    {
        SetEffect(-1*dmgExtra);
        monsterList.Clear();
        dmgExtra = 0;
    }

    public void SetEffect(int val)
    {
        Hero.GetCurHero().dmgPhyBuff += val;
    }
}
