/// <summary>
/// Manages a static soul gauge filled by IncreaseVal and emptied by UseBottle. The value is clamped
/// to maxLv, and thresholds of 20, 40 and 60 set the bottle tier and its heal. Other code can save
/// and restore the state through GetStashInfo and SetStashInfo, and each change calls
/// CheckPropCanUse to update props that cost souls.
/// </summary>
public class MagicBltUI : UnityEngine.MonoBehaviour
{
	public UILabel mbLable;

	public UISlider mgBar;

	public UnityEngine.GameObject mgHilightObj;

	public static bool isEnable = true;

	public static bool isRestoreEnable = true;

	protected static int magicBase = 0;

	protected static int magicVal = 0;

	protected static int magicLevel = 0;

	protected static int hpBase = 1;

	/// <summary>
	/// Tier thresholds for the bottle; the last entry is also the default maximum.
	/// </summary>
	private static int[] lvList = new int[3] { 20, 40, 60 };

	public static int maxLv = 60;

	private static int maxLvExtra = 0;

	private static bool isInit = false;

	public static MagicBltStashInfo GetStashInfo()
	{
		return new MagicBltStashInfo
		{
			hpBase = hpBase,
			isEnable = isEnable,
			isRestoreEnable = isRestoreEnable,
			magicBase = magicBase,
			magicLevel = magicLevel,
			magicVal = magicVal,
			maxLv = maxLv,
			maxLvExtra = maxLvExtra
		};
	}

	public static void SetStashInfo(MagicBltStashInfo stashInfo)
	{
		hpBase = stashInfo.hpBase;
		isEnable = stashInfo.isEnable;
		isRestoreEnable = stashInfo.isRestoreEnable;
		magicBase = stashInfo.magicBase;
		magicLevel = stashInfo.magicLevel;
		magicVal = stashInfo.magicVal;
		maxLv = stashInfo.maxLv;
		maxLvExtra = stashInfo.maxLvExtra;
		// isInit stops Start from overwriting the restored maximum with the default.
		isInit = true;
	}

	public static int MagicVal()
	{
		return magicVal;
	}

	public static int MaxMagicVal()
	{
		return maxLv;
	}

	public static void IncMaxLvl(int val)
	{
		maxLv += val;
		// Raising the maximum clamps the current value to it; reaching 80 unlocks an achievement.
		CommonUtils.ClampMaximum2Int(ref magicVal, maxLv);
		if (maxLv >= 80)
		{
			Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH10);
		}
	}

	public static void IncMaxLvExtra(int val)
	{
		maxLvExtra += val;
	}

	public static void IncHpBase(int val)
	{
		hpBase += val;
	}

	private void Start()
	{
		mgBar.value = 0f;
		if (!isInit)
		{
			// Without restored state the maximum is the last threshold plus any extra: with extra
			// 0 it is 60.
			maxLv = lvList[lvList.Length - 1] + maxLvExtra;
		}
	}

	private void Update()
	{
		if ((bool)mbLable && mbLable.text != magicVal.ToString())
		{
			mbLable.text = magicVal.ToString();
		}
		if (mgBar != null)
		{
			// The bar shows the fill fraction, e.g. 30 of 60 gives 0.5, and the highlight appears
			// only when the gauge is full.
			mgBar.value = (float)magicVal / (float)maxLv;
			mgHilightObj.SetActive(mgBar.value >= 1f);
		}
	}

	private void OnClick()
	{
		if (isEnable)
		{
			UseBottle();
		}
	}

	public static void IncreaseVal(int val)
	{
		// magicBase is added to every gain here; IncreaseValEx adds the raw amount.
		val += magicBase;
		IncreaseValEx(val);
	}

	public static void IncreaseValEx(int val)
	{
		if (isRestoreEnable)
		{
			// The heal applies only while the gauge is below maximum before adding, at hpBase HP
			// per soul.
			if (Hero.GetCurHero().IsHasBuffState(ActorBuffState.eRestoreHpBySoul) && magicVal < maxLv)
			{
				Hero.GetCurHero().RestoreHp(hpBase * val);
			}
			magicVal += val;
			// The value is clamped at the maximum: at 55 of 60, a gain of 10 leaves 60.
			if (magicVal > maxLv)
			{
				magicVal = maxLv;
			}
			DataStatistics.data.getSoulPoints += val;
			CheckLevel();
		}
		else
		{
			// When restoring is disabled, the souls fly toward a restore-locking monster, if one
			// exists, instead of filling the gauge.
			Monster monster = GameData.FindMbRestoreLockMonster(null);
			if ((bool)monster)
			{
				SkillFxManager.SoulFly(new UnityEngine.Vector3(GameMacro.HeroSPBarPosition.x, GameMacro.HeroSPBarPosition.y, 0f), monster.transform.localPosition, 0, false);
			}
		}
		CheckPropCanUse();
	}

	public static void IncreaseValToMax()
	{
		IncreaseVal(maxLv);
	}

	public static void DecreaseVal(int val)
	{
		magicVal -= val;
		if (magicVal < 0)
		{
			magicVal = 0;
		}
		CheckPropCanUse();
		DataStatistics.data.soulScores += val;
	}

	public static void ResetMagicVal()
	{
		magicVal = 0;
		CheckPropCanUse();
	}

	public static void SetMagicBase(int val)
	{
		magicBase = val;
	}

	/// <summary>
	/// Each call raises the level by at most one step, so a jump from 0 to 45 leaves the level at 1
	/// until the next gain.
	/// </summary>
	protected static void CheckLevel()
	{
		if (magicVal >= lvList[0] && magicLevel < 1)
		{
			magicLevel++;
		}
		else if (magicVal >= lvList[1] && magicLevel < 2)
		{
			magicLevel++;
		}
		else if (magicVal >= lvList[2] && magicLevel < 3)
		{
			magicLevel++;
		}
	}

	public static int GetMbLevel()
	{
		return magicLevel;
	}

	public void UseBottle()
	{
		if (Hero.GetCurHero() == null)
		{
			return;
		}
		Hero curHero = Hero.GetCurHero();
		if (!(curHero == null))
		{
			// Below the first threshold the bottle does nothing; otherwise the tier is chosen by
			// the current value and the gauge and level reset to 0.
			if (magicVal >= lvList[0])
			{
				DataStatistics.data.soulBottleUseCounts++;
				if (magicVal < lvList[1])
				{
					curHero.UseMagicBottle(GetHp(0.15f), GetMp(2));
					// Souls above the tier threshold also heal directly: at 25 the tier-one bottle
					// adds 25 - 20 = 5 HP.
					curHero.RestoreHp(magicVal - lvList[0]);
					Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle1();
				}
				else if (magicVal >= lvList[1] && magicVal < lvList[2])
				{
					curHero.UseMagicBottle(GetHp(0.5f), GetMp(4));
					curHero.RestoreHp(magicVal - lvList[1]);
					Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle2();
				}
				else if (magicVal >= lvList[2])
				{
					curHero.UseMagicBottle(GetHp(1f), GetMp(6));
					Singleton2Mono<AudioManager>.GetInstance().PlayDrinkMagicBottle3();
				}
				magicVal = 0;
				magicLevel = 0;
				CheckPropCanUse();
			}
		}
	}

	protected float GetHp(float baseHp)
	{
		if (MbBaseIncAffix.isEnable)
		{
			baseHp *= 0.75f;
		}
		return baseHp;
	}

	protected int GetMp(int baseMp)
	{
		if (MbBaseIncAffix.isEnable)
		{
			// With the affix active, mana drops by a quarter and is floored: 2 gives 1, 4 gives 3
			// and 6 gives 4.
			baseMp = UnityEngine.Mathf.FloorToInt((float)baseMp * 0.75f);
		}
		return baseMp;
	}

	public static void CheckPropCanUse()
	{
		// Null entries in the prop list are skipped.
		for (int i = 0; i < PropUIManager.propList.Count; i++)
		{
			UnityEngine.GameObject gameObject = PropUIManager.propList[i];
			if (!((UnityEngine.Object)gameObject == (UnityEngine.Object)null))
			{
				PropUI component = gameObject.GetComponent<PropUI>();
				component.CheckSoulEnough();
			}
		}
	}
}
