/*
 * When the owner dies, a trigger roll revives it with full HP at a cost in magic. Death through
 * the drop mode, or a failed roll, tears the affix down instead. Each revive doubles mutiple, so
 * every later revive keeps less magic.
 */
using UnityEngine;

public class Rebirth2Affix : DiedAffixBase
{
	public Rebirth2Affix()
	{
		this.isRebirth = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (this.owner.state == ActorState.eDied && GameData.isDiedByDropMode)
		{
			UnityEngine.Debug.Log("die mode =>" + GameData.isDiedByDropMode.ToString());
			this.UnInit();
			return true;
		}
		if (this.owner.state == ActorState.eDied && !GameData.isDiedByDropMode)
		{
			if (CommonUtils.CheckRate(this.attr.triggerRate))
			{
				// ratio = affectVal / mutiple. With affectVal 0.5, the first revive loses
				// floor(0.5 × Mp); the second has ratio 0.25 and loses floor(0.75 × Mp).
				float ratio = this.affectVal / (float)this.mutiple;
				this.owner.state = ActorState.eAlive;
				this.owner.RestoreAllHp();
				this.owner.LoseMagic(Mathf.FloorToInt((1f - ratio) * (float)this.owner.Mp));
				this.mutiple <<= 1;
				UnityEngine.Debug.Log("Rebirth => back to life");
			}
			else
			{
				this.UnInit();
				UnityEngine.Debug.Log("Rebirth => die");
			}
		}
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		this.mutiple = 1;
	}

	protected int mutiple = 1;
}
