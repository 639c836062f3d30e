/*
 * Gives other living non-boss monsters extra magic rate while the owner is active. Resume adds
 * affectVal to each such monster in the current available list, and Suspend subtracts it from each
 * such monster in the list at that moment. AutoWork reapplies the bonus after a suspension ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class MgAuraOfNormalAffix : EventAffixBase
{
    public MgAuraOfNormalAffix()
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

        if (!isUsed && !isSuspend)
        {
            Resume();
        }
        return true;
    }

    /// <summary>
    /// isUninit true flips the sign: with affectVal 0.2, Resume adds 0.2 to each monster and
    /// Suspend adds -0.2. The affected monsters are not recorded, so the list is read again on each
    /// call.
    /// </summary>
    protected void CheckMonsters(bool isUninit)
    {
        int direction = 1;
        if (isUninit)
        {
            direction = -1;
        }
        List<Monster> monsters = GameData.GetAvailableMonsterList();
        for (int i = 0; i < monsters.Count; i++)
        {
            Monster monster = monsters[i];
            if (monster != null && monster.state != ActorState.eDied && monster.monsterLvlType != MonsterLevelType.eBoss && monster != owner)
            {
                SetEffect(monster, direction * affectVal);
            }
        }
    }

    public override void Resume()
    {
        base.Resume();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters(false);
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        CheckMonsters(true);
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        isUsed = false;
    }

    /// <summary>
    /// Suspend reverses the bonus first, and then the base cleanup runs.
    /// </summary>
    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }

    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute attributes = new BaseAttribute();
        attributes.extAttr.mgRate = rate;
        monster.AttrMaxEnhance(attributes, true);
    }
}
