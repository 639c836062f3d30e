/*
 * A healer that keeps the eCanNotHurt behavior state while other monsters remain. Each round,
 * unless it is suspended or inactive, it picks a random monster without the curer affix and heals
 * it by the owner's damage value, or raises its max hp by that amount if it is already at full hp.
 * Once no such monster is left, the owner loses the state.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurerAffix : RoundAffixBase
{
    public CurerAffix()
    {
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.AddBehavoirState(ActorBehaviorState.eCanNotHurt);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (!isSuspend && !owner.IsHasBehaviorState(ActorBehaviorState.eInActive))
        {
            Cure();
        }

        return true;
    }

    protected void Cure()
    {
        List<Monster> monsterList = GameData.GetAvailableMonsterList();
        for (int i = monsterList.Count - 1; i >= 0; --i)
        {
            Monster monster = monsterList[i];
            // Every monster holding the curer affix is dropped from the candidates, not only the
            // owner.
            if (monster.IsHasAffix(MonsterAffixType.eEliteCurer))
            {
                monsterList.Remove(monster);
            }
        }
        // With no candidates, the state is removed; it is added back on a later round if
        // candidates appear again.
        if (monsterList.Count < 1)
        {
            owner.RemoveBehaviorState(ActorBehaviorState.eCanNotHurt);
            return;
        }

        owner.AddBehavoirState(ActorBehaviorState.eCanNotHurt);
        int randomVal = Random.Range(0, monsterList.Count);
        Monster cureMonster = monsterList[randomVal];
        if (cureMonster != (Monster)owner)
        {
            if (cureMonster.HpRate < 1)
            {
                cureMonster.RestoreHp(((Monster)owner).GetDamgeVal());
            }
            else if (!cureMonster.IsHasBehaviorState(ActorBehaviorState.eHpCanNotBeRestored))
            {
                // Reached only when the pick is at full hp and its hp can still be restored; the
                // max-hp gain shows as a green number.
                BaseAttribute attr = new BaseAttribute();
                attr.hp = ((Monster)owner).GetDamgeVal();
                cureMonster.AttrMaxEnhance(attr, true);
                cureMonster.PushShowInfo(attr.hp.ToString(), Color.green);
                cureMonster.AddBuffState(ActorBuffState.eHpUp);
            }
        }
        else
        { // 如果抽到自己，重新抽
            Cure();
        }
    }

    protected override void UnInit()
    {
        base.UnInit();
        owner.RemoveBehaviorState(ActorBehaviorState.eCanNotHurt);
    }
}
