/*
 * On level load, starts a coroutine on the target that waits half a second and then restores HP by
 * affectVal truncated to int.
 */
using System.Collections;
using UnityEngine;

internal class HpRestoreAffix : LevelLoadAffixBase
{
	public HpRestoreAffix()
	{
		this.isTargetSelf = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (this.target != null)
		{
			this.target.StartCoroutine(this.Show());
		}
		UnityEngine.Debug.Log("HpRestoreAffix trigger!");
		return true;
	}

	protected IEnumerator Show()
	{
		yield return new WaitForSeconds(0.5f);
		// target is read again after the delay, so it must still be set when the coroutine
		// resumes.
		this.target.RestoreHp((int)this.affectVal);
		yield return 0;
	}
}
