/*
 * When its owner is hit while in the can-not-be-hurted state, doubles the damage and deals it to a
 * random available monster that does not share hp. The attacker's magic or physical attack path is
 * used, matching its attack mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class DmgTransferExAffix : CombatBeAttackAffixBase
{
    public DmgTransferExAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (owner.IsHasBehaviorState(ActorBehaviorState.eCanNotBeHurted) && owner.isBeHited)
        {
            int dmg = owner.RealTakeDmg;
            // If no real damage was recorded, this falls back to the attacker's main hand damage
            // plus an offensive help hand; for example, 12 + 5 = 17, doubled to 34.
            if (dmg <= 0)
            {
                dmg = target.GetFinalDmg(EquipSlot.eMainHand);
                if (target.CheckHelpHandIsOffensive())
                {
                    dmg += target.GetFinalDmg(EquipSlot.eHelpHand);
                }
            }
            dmg *= 2;
            Debug.Log("total dmg =>" + dmg.ToString());
            List<Monster> list = new List<Monster>();
            List<Monster> monsterList = GameData.GetAvailableMonsterList();
            foreach (var monster in monsterList)
            {
                if (!monster.isShareHp)
                {
                    list.Add(monster);
                }
            }
            // No transfer happens when every monster shares hp.
            if (list.Count > 0)
            {
                int randomVal = Random.Range(0, list.Count);
                Monster monster = list[randomVal];
                // A dead pick is not redrawn, so nothing is dealt for that hit.
                if (monster != null && monster.state != ActorState.eDied)
                {
                    if (target.attackMode == AttackMode.eMagicAttack)
                    {
                        monster.BeMagicalAttacked(target, dmg, target.magicType, EquipSlot.eMainHand, false, true);
                    }
                    else
                    {
                        monster.BePhysicalAttacked(target, dmg, EquipSlot.eMainHand, false, true);
                    }
                }
            }
        }
        return true;
    }
}
