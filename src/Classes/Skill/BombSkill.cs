/*
 * Prop skill that hits every living non-boss monster except the current target with the owner's
 * main-hand damage and plays a bomb effect on each. The owner's attack mode sets the damage type:
 * magic attackers deal forced magical damage of their magic type, and all others deal forced
 * physical damage. CheckSkillCanEffectMonster accepts only living, non-boss, non-immune monsters
 * outside boss battles.
 */
using System.Collections.Generic;
using UnityEngine;

public class BombSkill : PropSkillBase
{
    public BombSkill()
    {
        this.isTargetAll = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        List<Monster> monsterList = GameData.GetAvailableMonsterList();
        for (int i = 0; i < monsterList.Count; ++i )
        {
            Monster monster = monsterList[i];
            if (monster != null && monster != target && monster.state != ActorState.eDied
                && monster.monsterLvlType != MonsterLevelType.eBoss)
            {
                SkillFxManager.ShowItemBigBomb(monster.transform.localPosition);
                if ( owner.attackMode == AttackMode.eMagicAttack )
                {
                    // GetFinalDmg is called again for each monster rather than computed once
                    // before the loop.
                    monster.BeForceMagicalAttacked(owner.GetFinalDmg(EquipSlot.eMainHand), owner.magicType, false, true);
                }
                else
                {
                    monster.BeForcePhysicalAttacked(owner.GetFinalDmg(EquipSlot.eMainHand), false, true);
                }
            }
        }
        return true;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle &&
            monster.monsterLvlType != MonsterLevelType.eBoss && !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }
}
