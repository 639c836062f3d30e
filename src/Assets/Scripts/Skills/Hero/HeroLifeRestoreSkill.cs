/*
 * On level load, waits 0.5 seconds and restores killCount plus 10% of the target's max HP, rounded
 * up, then resets the static killCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroLifeRestoreSkill : LevelLoadAffixBase
{
    public static int killCount = 0;

    public HeroLifeRestoreSkill()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target != null)
        {
            target.StartCoroutine(Show());
        }

        Debug.Log("HeroLifeRestoreSkill trigger!");

        return true;
    }

    protected IEnumerator Show()
    {
        yield return new WaitForSeconds(0.5f);

        // E.g. max HP 45 and 3 kills give 3 + 5 = 8; with no kills the 10% still applies.
        int val = killCount + Mathf.CeilToInt(target.MaxHp * 0.1f);
        target.RestoreHp(val);
        killCount = 0;

        yield return 0;
    }
}
