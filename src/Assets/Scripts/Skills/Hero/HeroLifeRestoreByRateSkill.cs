/*
 * On level load, waits 0.5 seconds and restores the target's HP by 0.005 per kill counted in the
 * static killCount, then resets the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroLifeRestoreByRateSkill : LevelLoadAffixBase
{
    public static int killCount = 0;

    public HeroLifeRestoreByRateSkill()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target != null && killCount > 0)
        {
            target.StartCoroutine(Show());
        }

        Debug.Log("HeroLifeRestoreByRateSkill trigger!");

        return true;
    }

    protected IEnumerator Show()
    {
        yield return new WaitForSeconds(0.5f);

        // E.g. 10 kills give 0.05, passed to RestoreHp as a float; nothing starts when killCount
        // is 0.
        float rate = 0.005f * killCount;
        target.RestoreHp(rate);
        killCount = 0;

        yield return 0;
    }
}
