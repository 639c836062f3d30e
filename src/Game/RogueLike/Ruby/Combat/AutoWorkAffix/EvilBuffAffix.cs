/*
 * While active, the hero's help slot is disabled and equipped gear is re-evaluated; UnInit
 * restores both. After each attack the owner heals by affectVal times the real damage dealt,
 * rounded up.
 */
using UnityEngine;

public class EvilBuffAffix : CombatAttackAffixBase
{
	public EvilBuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		Hero.GetCurHero().isHelpSlotEnabled = false;
		Hero.GetCurHero().UpdateEquipedEquips();
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		Hero.GetCurHero().isHelpSlotEnabled = true;
		Hero.GetCurHero().UpdateEquipedEquips();
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		// For example, 25 real damage at affectVal 0.2 heals CeilToInt(5.0) = 5. A result of zero
		// or less heals nothing.
		int suckHp = Mathf.CeilToInt((float)this.owner.RealDmg * this.affectVal);
		if (suckHp > 0)
		{
			this.owner.RestoreHp(suckHp);
		}
		UnityEngine.Debug.Log(this.owner.actorName + " Suckblood hp " + suckHp.ToString());
		return true;
	}
}
