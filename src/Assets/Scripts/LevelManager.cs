/// <summary>
/// Raises the current hero's level from accumulated experience and applies the rewards for the
/// levels gained. CalculateLevel compares the level looked up from experience with the stored one,
/// hands the difference to LevelUpdate, then plays effects and starts DelayShow to show the point
/// tooltip.
/// </summary>
public class LevelManager
{
	public const int pointBase = 1;

	public static bool CalculateLevel()
	{
		if ((bool)Hero.GetCurHero())
		{
			Hero hero = Hero.GetCurHero();
			if ((bool)hero)
			{
				// Normal mode caps the hero at level 12, so once it is reached experience is no
				// longer checked.
				if (GameData.gameMode == GameMode.eNormal && hero.level >= 12)
				{
					return false;
				}
				int num = hero.exp;
				int heroLevel = HeroDatabase.GetHeroLevel(num);
				if (heroLevel > hero.level)
				{
					int deltaLvl = heroLevel - hero.level;
					hero.level = heroLevel;
					LevelUpdate(hero, deltaLvl);
					Singleton2Mono<AudioManager>.GetInstance().PlayLvlUP();
					SkillUI.UnLockSlotByHeroLevel();
					SkillFxManager.ShowLevelUpFx();
					hero.StartCoroutine(DelayShow());
					// The bonus is a flat 200 per call that levels up, however many levels were
					// gained at once.
					DataStatistics.data.extraBonus += 200;
					// This tests for crossing the threshold rather than landing on it, so a jump
					// from 9 to 11 (9 < 10 and 11 >= 10) still unlocks the achievement.
					if (heroLevel - deltaLvl < 10 && heroLevel >= 10)
					{
						Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH1);
					}
					if (heroLevel - deltaLvl < 12 && heroLevel >= 12)
					{
						Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH4);
					}
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Runs as a coroutine on the hero, so the tooltip appears 1.5 seconds after the level-up.
	/// </summary>
	private static System.Collections.IEnumerator DelayShow()
	{
		yield return new UnityEngine.WaitForSeconds(1.5f);
		CommonTooltip.Instance.ShowPointModify(true);
	}

	protected static void LevelUpdate(Hero hero, int deltaLvl)
	{
		if ((UnityEngine.Object)hero != (UnityEngine.Object)null)
		{
			// Each gained level adds one attribute point, one genius point and one fixed HP step
			// to base HP; InitAttr then recomputes the derived attributes.
			hero.attrPoints += deltaLvl;
			hero.geniusPoints += deltaLvl;
			hero.baseAttr.hp += deltaLvl * hero.GetFixHp();
			hero.InitAttr(true, false, false);
		}
	}
}
