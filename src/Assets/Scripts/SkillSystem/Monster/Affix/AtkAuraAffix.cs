/*
 * Raises the attack rate of every living monster that can gain attack, as long as at least one
 * owner of this affix is active. A static list stops any monster from being boosted twice across
 * owners, and AutoWork adds monsters that appear later. A static count of active owners decides
 * when the aura is rolled back on all listed monsters.
 */
using UnityEngine;
using System.Collections.Generic;

public class AtkAuraAffix : EventAffixBase
{
    public static int refCount = 0;
    protected static List<Monster> monsterList = new List<Monster>();

    public AtkAuraAffix()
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
        // The decrement must come before the rollback, because SetEffect removes the attack-up
        // state only once refCount has reached 0.
        --refCount;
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
            // Monsters that cannot gain attack are never listed, so the rollback never touches
            // them.
            if (monster != null && monster.state != ActorState.eDied && monsterList.IndexOf(monster) == -1 && !monster.IsHasBehaviorState(ActorBehaviorState.eAtkCanNotBeUp))
            {
                SetEffect(monster, affectVal);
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
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = rate;
        monster.AttrMaxEnhance(attr, true);
        // A positive rate always adds the attack-up state; a negative rate clears it only when no
        // owner is still active.
        if (rate > 0)
        {
            monster.AddBuffState(ActorBuffState.eAtkUp);
        }
        else if(refCount == 0)
        {
            monster.RemoveBuffState(ActorBuffState.eAtkUp);
        }
    }

    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}
