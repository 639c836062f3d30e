/*
 * On level load, waits 0.5 seconds and then asks TrapCleanSkill to clean one trap, running the
 * delay as a coroutine on the target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroTrapCleanSkill : LevelLoadAffixBase
{ 
    public HeroTrapCleanSkill()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // Without a target no coroutine runs, but the trigger is still logged and true is
        // returned.
        if (target != null)
        {
            target.StartCoroutine(Show());
        }

        Debug.Log("HeroTrapCleanSkill trigger!");

        return true;
    }

    protected IEnumerator Show()
    {
        yield return new WaitForSeconds(0.5f);

        int count = 1;
        TrapCleanSkill.CleanTraps(count);
        
        yield return 0;
    }
}
