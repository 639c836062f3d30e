/*
 * When the owner is hit while it cannot be hurt, passes the blow on to the other living monsters
 * that are not themselves sharing health. The damage is split evenly over the list minus the
 * owner, and each share is dealt as the same kind of attack the attacker uses.
 */
using UnityEngine; 
using System.Collections.Generic; 

public class ShareHpExAffix : CombatBeAttackAffixBase
{
    public ShareHpExAffix()
    {
    }

    public override bool AutoWork()
    {       
        if (!base.AutoWork())
        {
            return false;
        }

        List<Monster> monsterList = GameData.GetAvailableMonsterList();
        if (owner.IsHasBehaviorState(ActorBehaviorState.eCanNotBeHurted) && owner.isBeHited)
        {
            int totalDmg = owner.RealTakeDmg;
            if ( totalDmg <= 0 )
            {
                // When no real damage taken is recorded, the attacker's main-hand and off-hand
                // damage together are used as the total.
                totalDmg = target.GetFinalDmg( EquipSlot.eMainHand ) + target.GetFinalDmg( EquipSlot.eHelpHand );
            }
            Debug.Log( "total dmg =>" + totalDmg.ToString() ); 
            // The share is rounded up: 10 damage with 4 monsters in the list, 3 besides the owner,
            // gives 4 each. The divisor counts the whole list, including monsters that the loop
            // below skips.
            int avgDmg = Mathf.CeilToInt( 1f * totalDmg / ( monsterList.Count - 1 ) );
            for (int i = monsterList.Count - 1; i >= 0; i--)
            {
                Monster eachMonster = monsterList[i];
                if (eachMonster != null && eachMonster.state != ActorState.eDied && eachMonster != (Monster)owner && !eachMonster.isShareHp )
                {
                    if (target.attackMode == AttackMode.eMagicAttack)
                    {
                        eachMonster.BeMagicalAttacked(target, avgDmg, target.magicType, EquipSlot.eMainHand, false, true);
                    }
                    else
                    {
                        eachMonster.BePhysicalAttacked(target, avgDmg, EquipSlot.eMainHand, false, true);
                    }
                }
            }
        } 

        return true;
    }
}
