/*
 * Loads hero template rows from the hero_templete table and prepares them for play. GetAllHeros
 * and GetHeroById both pass each loaded row through InitHero. InitHero adds the per-type bonus row
 * unless GameData.isBanCarryover is set, then calls InitSelf. It then swaps text keys for
 * localized strings and collects the nonzero starter equipment ids. Change2Unlock, and UnlockHero
 * through it, write only the is_unlock column back.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("hero_templete")]
public class HeroAttrClone : BaseAttrClone<HeroAttrClone>
{
	[DBFieldAttr("hp")]
	public int hp;
	[DBFieldAttr("damage")]
	public int damage;
	[DBFieldAttr("magic")]
	public int magic;
	[DBFieldAttr("dex")]
	public int dex;
	[DBFieldAttr("strength")]
	public int strength;
	[DBFieldAttr("stamina")]
	public int stamina;
	[DBFieldAttr("intelligence")]
	public int intelligence;
	[DBFieldAttr("mf")]
	public int mf;
	[DBFieldAttr("atk_rate")]
	public float atkRate;
	[DBFieldAttr("type")]
	public HeroType heroType;
	[DBFieldAttr("package_slot_nums")]
	public int packageSlotNums;
	[DBFieldAttr("storage_slot_nums")]
	public int storageSlotNums;
	[DBFieldAttr("unlock_level")]
	public int unlockLvl;
	[DBFieldAttr("is_unlock")]
	public bool isUnlock;
	[DBFieldAttr("buy_to_unlock")]
	public bool buyToUnlock;
	[DBFieldAttr("buy_price")]
	public int unlockPrice;
	[DBFieldAttr("stamina_2_hp")]
	public int stamina2Hp;
	[DBFieldAttr("display_order")]
	public int displayOrder;
	[DBFieldAttr("base_equip_1")]
	public int baseEquip1;
	[DBFieldAttr("base_equip_2")]
	public int baseEquip2;
	[DBFieldAttr("base_equip_3")]
	public int baseEquip3;
	[DBFieldAttr("helphand_hit_rate")]
	public float helpHandHitRate;
	[DBFieldAttr("critical_factor")]
	public float criticalFactor;
	[DBFieldAttr("upgrade_hp_factor")]
	public int upgradeHpFactor;
	[DBFieldAttr("unlock_detail")]
	public string unlockDetail;
	
	[DBFieldAttr("class")]
	public string actorClass = string.Empty;
	[DBFieldAttr("select_avatar")]
	public string selectAvatarName = string.Empty;
	
	//-----
	public int userHeroId;
	/// <summary>
	/// Not a table column; InitHero fills it from baseEquip1, baseEquip2 and baseEquip3.
	/// </summary>
	public List<int> baseEquipList = new List<int>();
	
	public HeroAttrClone()
	{
	}
	
	/// <summary>
	/// Calls SetToBaseAttr, then hands the hero's public instance and static fields to
	/// CommonUtils.IteratorFields, with this object as the last argument.
	/// </summary>
	public void SetToHero(Hero hero)
	{
		SetToBaseAttr();
		System.Reflection.FieldInfo[] infoList = hero.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
		CommonUtils.IteratorFields(infoList, null, hero, this);
	}
	
	public void InitSelf()
	{
		SetToBaseAttr();
		System.Reflection.FieldInfo[] infoList = GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
		CommonUtils.IteratorFields(infoList, null, this, this);
	}
	
	protected static void InitHero(HeroAttrClone hero)
	{
		// When carryover is banned the bonus row is skipped entirely, so the hero keeps its table
		// stats as loaded.
		if (!GameData.isBanCarryover)
		{
			HeroAttrClonePlus plus = HeroAttrClonePlus.GetPlusByHeroType(hero.heroType);
			if (plus != null)
			{
				plus.PlusHeroAttr(ref hero);
			}
		}
		
		// Runs after the bonus so that InitSelf works on the raised hp, magic, strength, dex,
		// intelligence and stamina.
		hero.InitSelf();
		
		// Each text field holds a key into GameData.localizationDBMap and is replaced by the
		// looked-up string.
		hero.actorName = GameData.localizationDBMap[hero.actorName];
		hero.actorDetail = GameData.localizationDBMap[hero.actorDetail];
		
		hero.actorClass = GameData.localizationDBMap[hero.actorClass];
		
		hero.unlockDetail = GameData.localizationDBMap[hero.unlockDetail];
		
		// Only positive ids count as equipment, and slot order is kept: with baseEquip1 = 0,
		// baseEquip2 = 5 and baseEquip3 = 7 the list becomes [5, 7].
		if (hero.baseEquip1 > 0)
		{
			hero.baseEquipList.Add(hero.baseEquip1);
		}
		
		if (hero.baseEquip2 > 0)
		{
			hero.baseEquipList.Add(hero.baseEquip2);
		}
		
		if (hero.baseEquip3 > 0)
		{
			hero.baseEquipList.Add(hero.baseEquip3);
		}
	}
	
	
	public static List<HeroAttrClone> GetAllHeros()
	{
		// Rows come back sorted by display_order; a null result from the query is returned as is,
		// without InitHero.
		string query = string.Format("SELECT * FROM {0} ORDER BY display_order", DbObjectBase<HeroAttrClone>.GetTableName());
		List<HeroAttrClone> heroList = DbObjectBase<HeroAttrClone>.ExecuteQuery(query);
		if (heroList != null)
		{
			for (int i = 0; i < heroList.Count; ++i)
			{
				InitHero(heroList[i]);
			}
		}
		return heroList;
	}
	
	public static HeroAttrClone GetHeroById(int id)
	{
		HeroAttrClone hero = DbObjectBase<HeroAttrClone>.GetDataById(id);
		
		if (hero != null)
		{
			InitHero(hero);
		}
		
		return hero;
	}
	
	/// <summary>
	/// Returns false when no row has this id; otherwise loads the row, runs InitHero on it and
	/// writes the new unlock flag.
	/// </summary>
	public static bool UnlockHero(int heroId, bool isUnlock)
	{
		HeroAttrClone hero = GetHeroById(heroId);
		
		if (hero == null)
		{
			return false;
		}
		
		hero.Change2Unlock(isUnlock);
		
		return true;
	}
	
	/// <summary>
	/// Sets the in-memory flag and updates only the is_unlock column, storing true as "1" and false
	/// as "0".
	/// </summary>
	public void Change2Unlock(bool state = true)
	{
		isUnlock = state;
		
		List<CoupleItem> setList = new List<CoupleItem>();
		setList.Add(new CoupleItem("is_unlock", Convert.ToInt32(isUnlock).ToString()));
		
		UpdateDataToDb(setList);
	}
};
