/*
 * On level load, sets the magic bar base to affectVal rounded up. Creating any instance sets the
 * static isEnable flag.
 */
using UnityEngine;

public class MbBaseIncAffix : LevelLoadAffixBase
{
	public MbBaseIncAffix()
	{
		this.isTargetSelf = true;
		MbBaseIncAffix.isEnable = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (this.target != null)
		{
			MagicBltUI.SetMagicBase(Mathf.CeilToInt(this.affectVal));
		}
		UnityEngine.Debug.Log("MbBaseIncAffix trigger!");
		return true;
	}

	public static bool isEnable;
}
