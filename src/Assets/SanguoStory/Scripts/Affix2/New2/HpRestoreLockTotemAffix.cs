/*
 * Keeps each monster from GameData.GetAvailableMonsterList marked with eHpCanNotBeRestored while
 * the affix runs. Attaching an owner resumes the affix at once, and AutoWork marks newly listed
 * monsters once the base check passes. Suspend or UnInit lifts the mark.
 */
using UnityEngine;
using System.Collections.Generic;

class HpRestoreLockTotemAffix : EventAffixBase
{
    public HpRestoreLockTotemAffix()
    {
        isClearByLevel = true;
        isTargetSelf = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        CheckMonsters();        
        return true;
    }

    protected void CheckMonsters()
    {
        List<Monster> monsters = GameData.GetAvailableMonsterList();
        foreach (Monster monster in monsters)
        {
            // This check stops the state from being added a second time to a monster that an
            // earlier pass already marked.
            if (!monster.IsHasBehaviorState(ActorBehaviorState.eHpCanNotBeRestored))
            {
                monster.AddBehavoirState(ActorBehaviorState.eHpCanNotBeRestored);
            }            
        }
    }

    public override void Resume()
    {
        base.Resume();        

        CheckMonsters();
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();  
        foreach (Monster monster in GameData.GetAvailableMonsterList())
        {
            monster.RemoveBehaviorState(ActorBehaviorState.eHpCanNotBeRestored);
        }
        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();
        // Suspend runs after base.UnInit, so tearing down the affix also lifts the restore lock
        // and clears isUsed.
        Suspend();
    }
}
