///////////////
/// Definition
///////////////
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// Func1.
/// </summary>
public class HeroDatabase {

	/// <summary>
	/// Loads and stores the current hero's data: the active hero id, base attributes, equipment,
	/// skills, level and experience lookups, the cached hero template list and unlock state.
	/// </summary>
	public HeroDatabase () { }

	///////////////
    /// ADD
	///////////////
	// Func1.
	public static bool AddUserHero(HeroAttrClone hero)
	{
		if (hero == null) 
		{
			return false;
		}
 
		// The hero is recorded under GameData.jalravikId, not under a passed user id.
		UserHeroAttribute.AddHero(GameData.jalravikId, hero);
		return true;
	}

	///////////////
    /// Active Hero
	///////////////
	// Func1.
	public static void SetActiveHero(string userId, int heroId)
	{
        UserActiveHeroAttribute.UpdateUserActiveHero(userId, heroId);
	}
	// Func2.
	public static int GetActiveHeroId(string userId)
	{
        return UserActiveHeroAttribute.GetUserActiveHeroId(userId);
	}
	// Func3.
	protected static bool InitActiveHeroId(string userId)
	{
		Hero curHero = Hero.GetCurHero();
		if (curHero == null)
			return false;
		// teach
		if (GameData.curSceneType == SceneType.eTutorial)
			curHero.id = (int)HeroType.eMan;
		else
			curHero.id = GetActiveHeroId(userId);
		
		return true;
	}
	// Func4.
	public static bool GetActiveHero(string userId)
	{
		bool isInit = false;
		// Base, equipment and skill loading all run inside one transaction on the DbManagerEx
		// connection. It is committed even when loading fails.
		SqliteTransaction transaction = DbManagerEx.GetInstance().dbConnection.BeginTransaction();
		if (InitHeroBase(userId))
		{
			Hero lastInst = Hero.GetCurHero();
			// Hero base - Backpack  slot.
			for (int i = 0; i < GameMacro.backpackSlotNum; ++i)
			{
				// Each backpack slot starts as null, appended to itemList, so the list length
				// becomes backpackSlotNum more than before.
				lastInst.itemList.Add(null);
			}

			// && short-circuits, so skills are loaded only after equipment loading succeeds.
			isInit = InitHeroEquips(false) && InitHeroSkills();
		}
		transaction.Commit();
		transaction.Dispose();
		return isInit;
	}
	protected static bool InitHeroBase(string userId) {
		Hero curHero = Hero.GetCurHero();
		// The active id must be resolved first, because the base attributes are looked up by
		// curHero.id.
		if (!curHero || !InitActiveHeroId(userId)) {
			return false;
		}
		HeroAttrClone heroAttr = HeroAttrClone.GetHeroById(curHero.id);
		heroAttr.SetToHero(curHero);

		return true;
	}
	protected static bool InitHeroSkills() {
		Hero curHero = Hero.GetCurHero();
		if (!curHero) {
			return false;
		}

		curHero.passiveSkill = HeroPassiveSkillAttribute.GetByHeroId(curHero.id);
		List<HeroSkillAttribute> skillAttrList = GetHeroSkill(curHero.id);
		// A hero with no default skills counts as a failed load, though the passive skill has
		// already been set.
		if (skillAttrList.Count == 0) {
			return false;
		}
		foreach (var item in skillAttrList)
		{
			curHero.skillList.Add(item);
		}

		return true;
	}
	protected static bool InitHeroEquips(bool isUnique) {
		Hero curHero = Hero.GetCurHero();
		if (!curHero) {
			return false;
		}

		// The hero's equipment is looked up by userHeroId, while skills are looked up by
		// curHero.id.
		List<EquipAttribute> allEquipList = UserHeroEquipAttribute.GetEquipListByHeroId(curHero.userHeroId);
		for (int i = 0; i < allEquipList.Count; ++i) {

			EquipAttribute oneEquip = allEquipList[i];
			oneEquip.owner = curHero;

			#region deal affix
			EquipDatabase.InitEquipPrefix(ref oneEquip);
			EquipDatabase.InitEquipSuffix(ref oneEquip);
			#endregion
			// Initialize current equipment selected for Hero.
			if (oneEquip.isEquiped) 
			{
				// Is using main equip. 
				if (!curHero.isUsingBackupEquip) {
					if (oneEquip.isBackup) {
						curHero.backupEquipList[(int)oneEquip.curEquipedSlot] = oneEquip;
					}
					else {
						curHero.equipList[(int)oneEquip.curEquipedSlot] = oneEquip;
					}
				}
				// Is using back equip.
				else {
					if (oneEquip.isBackup) {
						curHero.equipList[(int)oneEquip.curEquipedSlot] = oneEquip;
					}
					else {
						curHero.backupEquipList[(int)oneEquip.curEquipedSlot] = oneEquip;
					}
				}
			} 
			else 
			{
				// Add equip into bag(include prefix and suffix).
				curHero.PickUpEquip(oneEquip);
			}
		}
		return true;
	}

	///////////////
    /// Hero Making
	///////////////
	// Func1.
	public static int GetHeroLevel(int exp)
	{
		return HeroLevelAttribute.GetLevelByExp(exp);
	}
	// Func2.
	public static int GetHeroMinExpByLevel(int level)
	{
		return HeroLevelAttribute.GetMinExpByLevel(level);
	}
	// Func3.
	public static int GetHeroMaxExpByLevel(int level)
	{
		return HeroLevelAttribute.GetMaxExpByLevel(level);
	}

	///////////////
    /// Base Attribute
	///////////////
	// Func2.
	public static bool GetHeroBaseTable()
	{
		if (GameData.heroBaseList == null)
		{
			// The list is built once and reused while GameData.heroBaseList stays non-null.
			GameData.heroBaseList = new List<HeroAttrClone>();
			List<HeroAttrClone> heroArrList = HeroAttrClone.GetAllHeros();
			foreach (HeroAttrClone attr in heroArrList)
			{
				GameData.heroBaseList.Add(attr);
			}
		}
		return true;
	}

	public static List<HeroSkillAttribute> GetHeroSkill(int heroId) {
		
		List<HeroSkillAttribute> skillAttrList = HeroSkillBindTemplete.GetDefaultSkillList(heroId);

		return skillAttrList;
	}

	///////////////
    /// User Heroes
	///////////////
	// Func1.
	public static List<HeroAttrClone> GetAllUserHero(string userId)
	{
		return null;
	}

	///////////////
    /// Func1.
	///////////////
	public static HeroAttrClone GetHeroById(int id)
	{
		HeroAttrClone retAttr = null;
		// A linear search over the cached list, returning null when the list is not loaded or no
		// id matches.
		if (GameData.heroBaseList == null || GameData.heroBaseList.Count == 0)
			return retAttr;
		foreach (HeroAttrClone heroEntity in GameData.heroBaseList)
		{
			if (heroEntity.id == id)
			{
				retAttr = heroEntity;
				break;
			}
		}
		return retAttr;
	}

	///////////////
    /// Unlock
	///////////////
	// Func1.
	public static void UnlockCheck()
	{
		// GameData.heroBaseList must be loaded, or the foreach throws. Only heroes still locked
		// are tested, and each condition pairs game mode, scene mode, an optional conquer type and
		// a minimum current level with one hero type.
		foreach (var hero in GameData.heroBaseList) {
			if (!hero.isUnlock) {	// Current Hero is Locking.
				if (
                    // 两个色欲女 炼狱 boss 4
					(GameData.gameMode == GameMode.eNormal && GameData.sceneMode == SceneMode.eNightmare 
						&& GameData.GetCurrentLevel() >= 10 && hero.heroType == HeroType.eWitch)
					||
                    // 两个色欲女 地狱 boss 10
					(GameData.gameMode == GameMode.eNormal && GameData.sceneMode == SceneMode.eNightmare 
						&& GameData.GetCurrentLevel() >= 15 && hero.heroType == HeroType.eVampire)
					|| 
                    // 牡鹿怪 无尽 boss 10
					(GameData.gameMode == GameMode.eInfinite 
						&& GameData.GetCurrentLevel() >= 10 && hero.heroType == HeroType.eDruid)
					||
                    // 神 诅咒lv2 boss 15
					(GameData.gameMode == GameMode.eNormal && GameData.sceneMode == SceneMode.eHell 
						&& GameData.selectedConquer == ConquerType.eAtkUpAndLifeRefDown
						&& GameData.GetCurrentLevel() >= 15 && hero.heroType == HeroType.ePaladin)
					||
                    // 炸弹人 诅咒lv3 boss 15
					(GameData.gameMode == GameMode.eNormal && GameData.sceneMode == SceneMode.eHell 
						&& GameData.selectedConquer == ConquerType.eBanMagicDrop
						&& GameData.GetCurrentLevel() >= 15 && hero.heroType == HeroType.eCook)
					) {

					UnlockHero(hero.id);   // If unlock, set is_unlock to true.
					// The cached entry is updated as well as the database, so later checks skip
					// this hero.
					hero.isUnlock = true;
                    // 解锁角色，在steam云上存档
                    Singleton2Mono<SteamWork>.GetInstance().SmallSaveCloudData();
				}
			}
		}
	} 
	// Func2.
	protected static bool UnlockHero(int id, bool unlock = true)
	{
		return HeroAttrClone.UnlockHero(id, unlock);
	}
	// Func3.
	public static void ResetHeroLockState()
	{
		if (GameData.heroBaseList == null || GameData.heroBaseList.Count <= 0)
		{
			// The template list is loaded when it is missing or empty.
			GetHeroBaseTable();
		}
		for (int i = 0; i < GameData.heroBaseList.Count; ++i)
		{
			HeroAttrClone heroAttr = GameData.heroBaseList[i];
			if (heroAttr.hitRate <= 0)
			{
				// The throw stops the loop, so heroes earlier in the list keep the lock state
				// already written.
				throw new System.Exception("build error!");	
			}
			if (heroAttr.unlockLvl != 1)
			{
				// Only heroes with unlockLvl 1 start unlocked, and every other hero is locked
				// again.
				UnlockHero(heroAttr.id, false);
			}
			else 
			{
				UnlockHero(heroAttr.id, true);
			}
		}
	}
}
