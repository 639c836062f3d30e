/*
 * Spends 500 gold coins to deal 200 damage split evenly among the available monsters, one hit
 * every 0.25 seconds. CheckIsTrigger requires at least one monster and at least 500 coins, so the
 * cost can be paid and the split has a monster at trigger time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroCoinsAtkSkill : SkillBase
{
    public HeroCoinsAtkSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        if (GameData.GetAvailableMonsterList().Count <= 0 || GameData.userProperty.goldCoins < 500)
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
            Hero.GetCurHero().PickUpCoin(-500, true);
            owner.StartCoroutine(ShowFx());
            isUsed = true;
        }

        return true;
    }

    private IEnumerator ShowFx()
    {
        List<Monster> availableList = GameData.GetAvailableMonsterList();
        // Rounded up, so with 3 monsters each takes ceil(66.7) = 67.
        int dmg = Mathf.CeilToInt(200f / availableList.Count);
        for (int i = 0; i < availableList.Count; i++)
        {
            Monster monster = availableList[i];
            SkillFxManager.ShowCoinAtkFx(monster, dmg);
            yield return new WaitForSeconds(0.25f);
        }
    }
}
