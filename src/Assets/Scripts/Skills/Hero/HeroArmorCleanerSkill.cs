/*
 * Strips all armor from a few random live monsters. CheckIsTrigger refuses activation when
 * GameData reports no available monster. DoWork runs the effect once per activation, guarded by
 * isUsed, by starting the ShowFx coroutine on the owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroArmorCleanerSkill : SkillBase
{
    public HeroArmorCleanerSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        if (GameData.GetAvailableMonsterList().Count <= 0)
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
            DoAttack();
            
            isUsed = true;
        }

        return true;
    }

    protected void DoAttack()
    {
        owner.StartCoroutine(ShowFx());
    }

    private IEnumerator ShowFx()
    {
        List<Monster> availableList = GameData.GetAvailableMonsterList();
        if (availableList.Count <= 0)
        {
            yield break;
        }

        // Integer Random.Range excludes the upper bound, so between 1 and 5 picks are made.
        int randomCount = UnityEngine.Random.Range(1, 6);

        Singleton2Mono<AudioManager>.GetInstance().PlayHeavyWindSound();

        for (int i = 0; i < randomCount; i++)
        {
            // Picks are drawn with replacement, so the same monster can be chosen more than once
            // and gets the effect shown again.
            int index = UnityEngine.Random.Range(0, availableList.Count);
            Monster monster = availableList[index];
            monster.LoseArmor(monster.CurArmor);

            SkillFxManager.ShowColdWindSkill(monster.transform.localPosition);
        }
    }
}
