/*
 * Base for monster skills that are limited by a trigger count rather than by rounds. SetSkillAttr
 * loads the count from attr.maxCount and must come before SetOwner, because the Init that SetOwner
 * calls reads attr.triggerRate. Init adds the skill to the owner's autoworkList and runs it at
 * once when the trigger rate is exactly 1. Each AutoWork calls DoWork and CheckWork; once the
 * count reaches zero or the owner dies, the skill leaves the list and EndWork runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterSkillBase : AutoWorkBase {
    public MonsterActiveSkillAttribute attr = null;
    public Actor owner = null;
    protected bool isUsed = false;
    protected int currentTriggerCount = 0;

    protected Hero GetTargetHero()
    {
        return Hero.GetCurHero();
    }
    protected void DecTriggerCount()
    {
        // The count never goes below zero, so CheckActive stays false once the triggers are spent.
        if (currentTriggerCount > 0)
        {
            currentTriggerCount--;
        }
    }
    public void SetSkillAttr(MonsterActiveSkillAttribute attr)
    {
        this.attr = attr;
        this.currentTriggerCount = attr.maxCount;
    }
    public void SetOwner(Actor actor)
    {
        owner = actor;
        Init();
    }
    protected override bool Init()
    {
        if(owner != null)
        {
            if (isUsed == false)
            {
                owner.autoworkList.Add(this);
            }
            if (attr.triggerRate == 1f)
            {
                AutoWork();
            }
            return true;
        }
        return false;
    }
    protected override void UnInit()
    {
        EndWork();
        RemoveSelf();
    }
    public void DoUnInit()
    {
        UnInit();
    }
    protected bool CheckActive()
    {
        return currentTriggerCount > 0;
    }
    protected void RemoveSelf()
    {
        if (owner != null)
        {
            owner.autoworkList.Remove(this);
        }
    }

    public override bool AutoWork()
    {

        if (DoWork() == false || CheckWork() == false)
        {
            EndWork();
            return false;
        }
        return true;
    }
    public virtual bool CheckWork()
    {
        if (CheckActive() == false || owner.state == ActorState.eDied)
        {
            RemoveSelf();
            // Clearing isUsed lets a later Init add the skill to the owner's list again.
            isUsed = false;
            return false;
        }
        return true;
    }
    public virtual bool DoWork()
    {
        if (CheckWork() == false)
        {
            return false;
        }

        return true;
    }
    public virtual void EndWork()
    {
    }
}
