/*
 * Combat affix that splashes damage onto up to attr.targetNum other monsters, picked at random
 * from GameData.GetAvailableMonsterList after the struck target is removed. Damage is the owner's
 * main-hand final damage times affectVal, and it is dealt as physical or magical according to the
 * owner's attack mode.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 临时定义和列举的词条，没有统一的编号和使用场景，
/// 之前的词条有一套统一的编号和使用场景，用词条编号索引和使用场景索引来确定具体的词条
/// </summary>
public class SputterAffix : CombatAttackAffixBase
{
    public SputterAffix()
    {
    }

    public override bool AutoWork()
    {
        if (target == null) return false;
        int n = attr.targetNum;
        List<Monster> list= GameData.GetAvailableMonsterList(); 
        list.Remove((Monster)target);
        List<Monster> tList = null;
        // If no more than n monsters remain, all of them are hit and no random choice is made.
        if (list.Count <= n)
        {
            tList = list;
        }
        else 
        {
            tList = new List<Monster>();
            for (int i = 0; i < n; i++)
            {
                int nrand = Random.Range(0, list.Count);
                Monster monster = list[nrand];
                if (monster != null)
                {
                    tList.Add(monster);
                    // Removing each pick stops the same monster being chosen twice, and a null
                    // entry simply yields one fewer victim.
                    list.Remove(monster);
                }
            }
        }
        // For example, 37 final damage with affectVal 0.3 gives ceil(11.1) = 12. A result of zero
        // or below is raised to 1.
        int damage = Mathf.CeilToInt(owner.GetFinalDmg(EquipSlot.eMainHand) * affectVal);
        if (damage <= 0) damage = 1;
        for (int i = 0; i < tList.Count; i++)
        {
            Monster monster = tList[i];
            // The attack mode is recomputed from the main hand for each victim. A mode other than
            // physical or magic deals nothing, though eForceBeHurted has already been added.
            owner.SetAttackMode(EquipSlot.eMainHand);
            monster.AddDebuffState(ActorDebuffState.eForceBeHurted, true);
            if (owner.attackMode == AttackMode.ePhysicalAttack)
            {
                monster.BeForcePhysicalAttacked(damage, false, true);
            }
            else if (owner.attackMode == AttackMode.eMagicAttack)
            {
                monster.BeForceMagicalAttacked(damage, owner.magicType, false, true);
            }
        }
        Debug.Log("SputterAffix trigger! count = " + tList.Count);
        return true;
    }
}
