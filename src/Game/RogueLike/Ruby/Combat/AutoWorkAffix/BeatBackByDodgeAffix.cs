/*
 * When the owner dodges an incoming attack and the trigger roll passes, it hits the target back
 * with main-hand damage scaled by affectVal. The owner's attack mode picks the physical or the
 * magical damage path.
 */
using UnityEngine;

public class BeatBackByDodgeAffix : CombatBeAttackAffixBase
{
	public BeatBackByDodgeAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (owner.beAttackState == BeAttackStatusType.eDodge && CommonUtils.CheckRate(this.attr.triggerRate))
		{
			// Damage is rounded up and never drops below 1. A final damage of 40 at affectVal 0.3
			// gives CeilToInt(12.0) = 12, and a result of 0 still deals 1.
			int dmg = Mathf.CeilToInt(owner.GetFinalDmg(EquipSlot.eMainHand) * this.affectVal);
			if (dmg <= 0)
			{
				dmg = 1;
			}
			// The attack mode must be set before the branch below reads it. A mode that is neither
			// physical nor magic deals no damage.
			owner.SetAttackMode(EquipSlot.eMainHand);
			if (owner.attackMode == AttackMode.ePhysicalAttack)
			{
				this.target.BePhysicalAttacked(owner, dmg, EquipSlot.eMainHand, false, true);
			}
			else if (owner.attackMode == AttackMode.eMagicAttack)
			{
				this.target.BeMagicalAttacked(owner, dmg, owner.magicType, EquipSlot.eMainHand, false, true);
			}
		}
		return true;
	}
}
