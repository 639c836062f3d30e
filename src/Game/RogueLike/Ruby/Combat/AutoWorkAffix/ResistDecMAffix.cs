/// <summary>
/// On level load, walks GameData.monsterList and lowers each living monster's resistRate by
/// affectVal without auto refresh. target is overwritten on every pass, so after the loop it holds
/// the last entry in the list.
/// </summary>
public class ResistDecMAffix : LevelLoadAffixBase
{
	public ResistDecMAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		for (int i = 0; i < GameData.monsterList.Count; i++)
		{
			this.target = (Monster)GameData.monsterList[i];
			if (this.target != null && this.target.state != ActorState.eDied)
			{
				this.SetEffect(-1f * this.affectVal);
			}
		}
		return true;
	}

	protected void SetEffect(float val)
	{
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.extAttr.resistRate = val;
		this.target.AttrMaxEnhance(baseAttribute, false);
		UnityEngine.Debug.Log("ResistDecMAffix trigger!");
	}
}
