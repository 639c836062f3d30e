/// <summary>
/// After each attack, restores magic by affectVal when the magic bar level is exactly one above
/// curLvl, then records the new level.
/// </summary>
public class MpRestoreByMbAffix : CombatAttackAffixBase
{
	public MpRestoreByMbAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		int mbLevel = MagicBltUI.GetMbLevel();
		// A jump of two or more levels, or a drop, neither restores magic nor updates curLvl.
		if (mbLevel - this.curLvl == 1)
		{
			this.owner.RestoreMagic((int)this.affectVal);
			this.curLvl = mbLevel;
		}
		return true;
	}

	protected int curLvl;
}
