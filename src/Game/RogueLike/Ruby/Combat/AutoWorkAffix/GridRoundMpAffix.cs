/// <summary>
/// On a grid turn-over that passes the base check and the trigger roll, mana flies from the turned
/// grid. It goes to the monster GameData reports as the MP-restore lock monster, or to the hero's
/// mana position when there is none.
/// </summary>
public class GridRoundMpAffix : GridTurnOverAffixBase
{
	public GridRoundMpAffix()
	{
		this.isTargetSelf = true;
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		if (this.target != null && CommonUtils.CheckRate(this.attr.triggerRate) && !this.isSuspend)
		{
			Monster monster = GameData.FindMpRestoreLockMonster(null);
			// With no lock monster, the flight ends at the hero's mana-fly position, and the two
			// calls pass opposite final flags.
			if (monster == null)
			{
				SkillFxManager.ManaFly(GridTurnOverAffixBase.targetGrid.transform.localPosition, SkillFxManager.GetHeroManaFlyPosition(Hero.GetCurHero()), true);
			}
			else
			{
				SkillFxManager.ManaFly(GridTurnOverAffixBase.targetGrid.transform.localPosition, monster.transform.localPosition, false);
			}
		}
		UnityEngine.Debug.Log("GridRoundMpAffix trigger!");
		return true;
	}
}
