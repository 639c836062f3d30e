///////////////
/// Definition
///////////////
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// Class equipment database.
/// </summary>
public class EquipDatabase {

	/// <summary>
	/// Equipment persistence for user heroes: rows in user_hero_equip plus prefix and suffix
	/// bindings keyed by the user equipment id, base and unique equipment templates, and
	/// treasure-class loot rolls.
	/// </summary>
	public EquipDatabase () {
	}
	// Func1 :
	// Add equipment into DB.
	public static int AddEquip(int userHeroId, EquipAttribute attr) 
	{
		// A null attribute, or any call during the tutorial scene, writes nothing and returns 0
		// instead of an id.
		if (attr == null || GameData.curSceneType == SceneType.eTutorial)
			return 0;

		if (attr.attackMode == AttackMode.eMagicAttack && attr.magicType == MagicType.eReserved) {
			// Random.Range with int arguments excludes its upper bound, so adding 1 lets eThunder
			// be picked as well as every value from eFire up.
			attr.magicType = (MagicType)Random.Range((int)MagicType.eFire, (int)MagicType.eThunder + 1);
		}
		UserHeroEquipAttribute row = new UserHeroEquipAttribute { userHeroId = userHeroId, equipId = attr.id, isEquiped = attr.isEquiped, isBackup = attr.isBackup, equipSlot = attr.curEquipedSlot };
		row.InsertDataToDb();
		// last_insert_rowid() reports the row just inserted on this connection, so this query must
		// run directly after the insert. The affix bindings below are stored under the id it
		// returns.
		int userEquipId = UserHeroEquipAttribute.ExecuteQuery("SELECT * FROM user_hero_equip WHERE id = last_insert_rowid()")[0].id;
		EquipBindPrefixAttribute.AddEquipPrefix(userEquipId, attr.prefixList);
		EquipBindSuffixAttribute.AddEquipSuffix(userEquipId, attr.suffixList);
        // 12' Unlock achievement.
        if (attr.quality == EquipQuality.eRare)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH12);
        }
		return userEquipId;
	}

	///////////////
    /// UPDATE
	///////////////
	// Func1.
	public static void UpdateEquip(int userEquipId, bool isEquiped, bool heroIsUsingBackup, EquipSlot equipppedSlot = EquipSlot.eUnknow)
	{
		// teach
		if (GameData.curSceneType == SceneType.eTutorial)
			return;
			
		// An unequipped item cannot be in the backup set, and its slot is stored as eUnknow.
		if (!isEquiped)
			heroIsUsingBackup = false;

		EquipSlot slot = (isEquiped) ? equipppedSlot : EquipSlot.eUnknow;
		// Booleans are stored as "0"/"1", and the slot is stored as its enum name, which
		// Enum.Parse in MakeData reads back.
		List<CoupleItem> updateItems = new List<CoupleItem>{
			new CoupleItem("is_equiped", System.Convert.ToInt32(isEquiped).ToString()),
			new CoupleItem("is_backup", System.Convert.ToInt32(heroIsUsingBackup).ToString()),
			new CoupleItem("equip_slot", slot.ToString())
		};
		List<CoupleItem> queryItems = new List<CoupleItem>{
			new CoupleItem("id", userEquipId.ToString())
		};

		// Both lists are supplied, so the instance is not needed and null is passed.
		UserHeroEquipAttribute.UpdateDataToDbEx(null, updateItems, queryItems);
	}

	///////////////
    /// Base Attribute
	///////////////
	public static EquipAttribute InitEquipAttr (SqliteDataReader reader) {
		return null;
	}
	public static bool GetEquipBaseTable()
	{
		if (GameData.equipBaseMap == null)
		{
			// The map is built once and reused while GameData.equipBaseMap stays non-null. A
			// duplicate template id would make Dictionary.Add throw.
			GameData.equipBaseMap = new Dictionary<int, EquipAttribute>();
			List<EquipAttribute> eaList = EquipBaseAttribute.GetAllEquipAttribuite();
			foreach (EquipAttribute eab in eaList)
			{
				GameData.equipBaseMap.Add(eab.id, eab);
			}
		}
		return true;
	}
	public static EquipAttribute GetUniqueEquipBase(int baseId)
	{
		SqliteDataReader reader = DbManager.GetInstance().SelectWhere(
			"unique_equip_templete", 
			new string[] {"*"}, 
			new string[] {"base_equip_id"}, 
			new string[] {"="}, 
			new string[] {baseId.ToString()});

		// Only the first matching template row is used.
		if (!reader.HasRows || !reader.Read())
			return null;
		
		EquipAttribute attr = InitEquipAttr(reader);

		// isBase true makes the affix loaders query the unique template tables by equip.id instead
		// of the user's bound affixes.
		InitUniqueEquipPrefix(ref attr, true);
		InitUniqueEquipSuffix(ref attr, true);

		reader.Close();
		return attr;
	}
	public static ArrayList GetUniqueEquipTable()
	{
		ArrayList arrayList = null;

		SqliteDataReader reader = DbManager.GetInstance().ReadFullTable("unique_equip_templete");
		if (!reader.HasRows)
			return null;
		arrayList = new ArrayList();

		while(reader.Read())
		{
			EquipAttribute equipAttr = InitEquipAttr(reader);

			InitUniqueEquipPrefix(ref equipAttr, true);
			InitUniqueEquipSuffix(ref equipAttr, true);

			arrayList.Add(equipAttr);
		}

		reader.Close();

		return arrayList;
	}
	// Func2.
	protected static AffixBaseAttribute InitEquipAffixAttr(SqliteDataReader reader, bool isPrefix, bool isBase)
	{
		return null;
	}
	public static List<EquipPrefixAttribute> GetEquipPrefixTable()
	{
		return DbObjectBase<EquipPrefixAttribute>.GetAllDataFromDb();
	}
	public static List<EquipPrefixAttribute> GetEquipPrefixByLevel(int level, EquipAttribute equip)
	{
		return EquipPrefixTempleteAttribute.GetAffixList(level, equip);
	}
	// Func2.
	public static List<EquipSuffixAttribute> GetEquipSuffixTable()
	{
		return DbObjectBase<EquipSuffixAttribute>.GetAllDataFromDb();
	}
	public static List<EquipSuffixAttribute> GetEquipSuffixByLevel(int level, EquipAttribute equip)
	{
		return EquipSuffixTempleteAttribute.GetAffixList(level, equip);
	}
	// func1.
	public static bool InitEquipPrefix(ref EquipAttribute equip)
	{
		// The bound prefixes are appended without clearing prefixList, so calling this twice on
		// one item adds them again.
		List<EquipPrefixAttribute> prefixList = EquipBindPrefixAttribute.GetEquipBindPrefixList(equip.userEquipId, true);
		foreach (var prefix in prefixList) {
			equip.prefixList.Add(prefix);
		}
		return true;
	}
	public static bool InitEquipSuffix(ref EquipAttribute equip)
	{
		// Like InitEquipPrefix, this appends to suffixList rather than replacing it.
		List<EquipSuffixAttribute> suffixList = EquipBindSuffixAttribute.GetEquipBindSuffixList(equip.userEquipId, true);
		foreach (var suffix in suffixList) {
			equip.suffixList.Add(suffix);
		}
		return true;
	}
	public static bool InitUniqueEquipPrefix(ref EquipAttribute equip, bool isBase)
	{
		string sqlStr = string.Format(
			"SELECT * FROM equip_prefix INNER JOIN prefix_templete ON equip_prefix.prefix_id = prefix_templete.id WHERE user_equip_id = {0} ",
			equip.userEquipId);

		// With isBase set, the template query keyed by equip.id replaces the user-binding query
		// keyed by userEquipId.
		if (isBase)
		{
			sqlStr = string.Format(
			"SELECT * FROM unique_equip_prefix_templete INNER JOIN prefix_templete ON unique_equip_prefix_templete.prefix_id = prefix_templete.id WHERE equip_id = {0} ",
			equip.id);
		}
			
		SqliteDataReader reader = DbManager.GetInstance().ExecuteQuery(sqlStr);

		// No rows gives false, and prefixList is left unchanged.
		if (!reader.HasRows)
			return false;

		while(reader.Read())
		{
			EquipPrefixAttribute prefix = EquipPrefixAttribute.GenerateFrom(InitEquipAffixAttr(reader, true, isBase));
			// Rows that do not yield a prefix are skipped, not treated as failure.
			if (prefix == null) 
			{
				continue;
			}
			equip.prefixList.Add(prefix);
		}
		reader.Close();
		return true;
	}
	public static bool InitUniqueEquipSuffix(ref EquipAttribute equip, bool isBase)
	{
		string sqlStr = string.Format(
			"SELECT * FROM equip_suffix INNER JOIN suffix_templete ON equip_suffix.suffix_id = suffix_templete.id WHERE user_equip_id = {0} ",
			equip.userEquipId);

		if (isBase)
		{
			sqlStr = string.Format(
			"SELECT * FROM unique_equip_suffix_templete INNER JOIN suffix_templete ON unique_equip_suffix_templete.suffix_id = suffix_templete.id WHERE equip_id = {0} ",
			equip.id);
		}

		SqliteDataReader reader = DbManager.GetInstance().ExecuteQuery(sqlStr);
		if (!reader.HasRows)
			return false;

		while(reader.Read())
		{
			EquipSuffixAttribute suffix = EquipSuffixAttribute.GenerateFrom(InitEquipAffixAttr(reader, false, isBase));
			// Rows that do not yield a suffix are skipped.
			if (suffix == null) 
			{
				continue;
			}
			equip.suffixList.Add(suffix);
		}
		reader.Close();
		return true;
	}
	// Func5.
	public static void DeleteEquip(Hero hero, EquipAttribute attr)
	{
		// Delete the information of equip.
		UserHeroEquipAttribute.DeleteById(attr.userEquipId);
		// Attribute necessary to delete: prefix, suffix.
		EquipBindPrefixAttribute.DeleteEquipPrefix(attr.userEquipId);
		// The equipment row and both affix bindings are removed by the same userEquipId.
		EquipBindSuffixAttribute.DeleteEquipSuffix(attr.userEquipId);
	}

	///////////////
    /// Treasure Class.
	///////////////
	// Func1.
	protected static void SearchTc(int tcId, List<EquipAttribute> equipList)
	{
		TreasureClassAttribute tcAttr = DataFactory.GetTCById(tcId);
		if (tcAttr == null)
			return;
		
		// Equipment entries are added directly, and sub-TC entries recurse so nested classes are
		// flattened into one list.
		foreach (TCItem item in tcAttr.itemList)
		{
			switch (item.itemType) 
			{
			case TcItemType.eEquip:
				// GameData.equipBaseMap must already be loaded and contain itemId, otherwise this
				// throws. DeepClone keeps each entry separate from the shared template object.
				equipList.Add((EquipAttribute)(GameData.equipBaseMap[item.itemId].DeepClone()));
				break;
			case TcItemType.eSubTc:
				SearchTc(item.itemId, equipList);
				break;
			}
		}
		return;
	}
	// Func2.
	public static List<EquipAttribute> GetEquipListByTcId(int tcId)
	{
		List<EquipAttribute> equipList = new List<EquipAttribute>();
		SearchTc(tcId, equipList);
		// The list is capped at 8 by removing random entries. For example, 11 results give delNum
		// 3, three random removals, and 8 items left.
		if (equipList.Count > 8)
		{
			int delNum = equipList.Count - 8;
			for (int i = 0; i < delNum; ++i)
			{
				int rand = Random.Range(0, equipList.Count);
				equipList.RemoveAt(rand);
			}
		}
		return equipList;
	}
}
