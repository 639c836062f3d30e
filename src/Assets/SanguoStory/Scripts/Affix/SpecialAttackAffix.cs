/*
 * Before a combat attack, makes the owner hit the target once more with its main-hand damage,
 * raised to at least 1. The hit is magical or physical depending on the owner's attack mode.
 */
using UnityEngine; 

public class SpecialAttackAffix : CombatBeforeAttackAffixBase
{   

    public SpecialAttackAffix() : base()
    {
    }

    public override bool AutoWork()
    {
       
        if (!base.AutoWork())
        {
            return false;
        }

        Debug.Log( owner.actorName + " Special Attack" );
        int attackDmg = owner.GetFinalDmg(EquipSlot.eMainHand);
        if (attackDmg <= 0)
        {
            attackDmg = 1;
        }
        if (owner.attackMode == AttackMode.eMagicAttack)
        {
            target.BeMagicalAttacked(owner, attackDmg, owner.magicType, EquipSlot.eUnknow, false, true);
        }
        else
        {
            target.BePhysicalAttacked(owner, attackDmg, EquipSlot.eUnknow, false, true);
        }
        return true;
    }
}
