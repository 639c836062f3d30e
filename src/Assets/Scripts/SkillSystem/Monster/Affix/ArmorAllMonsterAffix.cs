/*
 * Gives every living monster on the level an armor boost while at least one owner of this affix is
 * active. A static list records which monsters already have the boost, so each is enhanced only
 * once however many owners exist. AutoWork picks up monsters that appear later. A static count
 * tracks active owners, and when the last one suspends, the boost is reversed on every listed
 * monster and the shared state is reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmorAllMonsterAffix : EventAffixBase
{
    public static int refCount = 0;
    protected static List<Monster> monsterList = new List<Monster>();

    public ArmorAllMonsterAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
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
        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }
        return true;
    }

    public override void Resume()
    {
        base.Resume();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters();
        ++refCount;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        // The owner leaves the list before any rollback, so the loop below does not reverse the
        // owner's own boost.
        monsterList.Remove((Monster)owner);
        --refCount;
        // Only the last active owner undoes the shared boost, by applying the same affectVal
        // negated.
        if (refCount <= 0)
        {
            for (int i = 0; i < monsterList.Count; ++i)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {
                    SetEffect(monster, -1f * affectVal);
                    monster.RemoveBuffState(ActorBuffState.eDefUp);
                }
            }
            Reset();
        }
        isUsed = false;
    }

    // 检查怪物，给列表外的怪物设置效果
    protected void CheckMonsters()
    {
        List<Monster> list = GameData.GetAvailableMonsterList();
        for (int i = 0; i < list.Count; ++i)
        {
            Monster monster = list[i];
            if (monster != null && monster.state != ActorState.eDied && monsterList.IndexOf(monster) == -1)
            {
                SetEffect(monster, affectVal);
                monster.AddBuffState(ActorBuffState.eDefUp);
                monsterList.Add(monster);
            }
        }
    }

    protected override void UnInit()
    {
        if (isUsed) Suspend();
        base.UnInit();
    }

    protected void SetEffect(Monster monster, float rate)
    {
        monster.ArmorEnhance(rate);
    }

    /// <summary>
    /// Clears the shared list and count without touching any monster's attributes.
    /// </summary>
    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}
