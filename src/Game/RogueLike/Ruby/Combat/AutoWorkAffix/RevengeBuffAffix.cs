/// <summary>
/// On Init, and on each level load outside boss battles, creates and starts a fresh
/// RandomTaskKillAll2 and stores it in task. UnInit removes that task after the base teardown.
/// </summary>
public class RevengeBuffAffix : LevelLoadAffixBase
{
	public RevengeBuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		return this.AutoWork();
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork() || GameData.isBossBattle)
		{
			return false;
		}
		// Each pass replaces the stored reference, so task always holds the most recently started
		// task.
		this.task = new RandomTaskKillAll2();
		this.task.Begin();
		if (!this.isUsed)
		{
			this.isUsed = true;
		}
		UnityEngine.Debug.Log("RevengeBuffAffix trigger!");
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		this.task.RemoveSelf();
	}

	protected void SetEffect(float val)
	{
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.extAttr.atkRate = val;
		this.target.AttrMaxEnhance(baseAttribute, true);
	}

	protected RandomTaskKillAll2 task;
}
