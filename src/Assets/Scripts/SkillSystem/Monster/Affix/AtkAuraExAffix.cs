/*
 * A stacking attack aura: each living owner gets extra damage of affectVal for every other owner
 * in the shared static list, so the bonus grows as owners join. CheckMonsters moves all listed
 * owners from the old count to the new one. Suspend strips the leaving owner's full bonus plus one
 * step from each remaining owner.
 */
using UnityEngine;
using System.Collections.Generic;

public class AtkAuraExAffix : EventAffixBase
{
    protected static List<Monster> monsterList = new List<Monster>();
    /// <summary>
    /// The owner count that the current bonuses were computed for; 1 means no bonus is applied.
    /// </summary>
    protected static int curCount = 1;

    public AtkAuraExAffix()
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

    // 检查怪物，给列表外的怪物设置效果
    protected void CheckMonsters(Monster initActor = null)
    {
        if (monsterList.Count >= 1)
        {
            int diffVal = monsterList.Count - curCount;
            if (diffVal > 0)
            {
                // Each owner holds (count - 1) * affectVal. For example, with affectVal 5 and
                // owners going from 2 to 3, preVal is 1 and curVal is 2, so old owners get -5 then
                // +10, and the new owner gets only +10.
                int preVal = curCount - 1;
                int curVal = monsterList.Count - 1;
                for (int i = monsterList.Count - 1; i >= 0; --i)
                {
                    Monster monster = monsterList[i];
                    if (monster != null && monster.state != ActorState.eDied && !monster.IsHasBehaviorState(ActorBehaviorState.eAtkCanNotBeUp))
                    {
                        if (preVal > 0)
                        {
                            // The owner that just joined never received the old bonus, so nothing
                            // is subtracted from it.
                            if (initActor != null && monster != initActor || initActor == null)
                            {
                                SetEffect(monster, -preVal * (int)affectVal);
                            }
                        }
                        if (curVal > 0)
                        {
                            SetEffect(monster, curVal * (int)affectVal);
                        }
                    }
                    else
                    {
                        monsterList.Remove(monster);
                    }
                }
            }
        }
        curCount = monsterList.Count;
    }

    public override void Resume()
    {
        base.Resume();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        monsterList.Add((Monster)owner);
        CheckMonsters((Monster)owner);
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        // The leaving owner holds ownerVal steps, and every other owner holds one step on its
        // account. For example, with 3 owners and affectVal 5, the owner loses 10 and the others
        // lose 5 each, leaving +5 apiece for the remaining 2.
        int ownerVal = monsterList.Count - 1;
        for (int i = monsterList.Count - 1; i >= 0; --i)
        {
            Monster monster = monsterList[i];
            if (monster != null && monster.state != ActorState.eDied)
            {
                SetEffect(monster, (int)affectVal * -(monster == (Monster)owner ? ownerVal : 1));
            }
            else
            {
                monsterList.Remove(monster);
            }
        }
        monsterList.Remove((Monster)owner);
        curCount = monsterList.Count;
        isUsed = false;
    }

    protected override void UnInit()
    {
        if (isUsed) Suspend();
        base.UnInit();
    }

    protected void SetEffect(Monster monster, int extraDmg)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dmgExtra = extraDmg;
        monster.AttrMaxEnhance(attr, true);
        // The attack-up state stays while more than one owner is listed, even when the adjustment
        // is negative.
        if (extraDmg > 0 || monsterList.Count > 1)
        {
            monster.AddBuffState(ActorBuffState.eAtkUp);
        }
        else
        {
            monster.RemoveBuffState(ActorBuffState.eAtkUp);
        }
    }

    public static void Reset()
    {
        monsterList.Clear();
        curCount = 1;
    }
}
