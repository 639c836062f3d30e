/*
 * Chooses which monsters can appear at a floor level, using three parallel table families (normal,
 * infinite, downthrow) that share one row shape. Each GenerateMonsterIdList picks one distribution
 * row at random among those whose floor range covers the level. It then follows that row's
 * subTemplete chain through GetById, merging each template's monster ids from the matching sub
 * table, and cuts the merged list at random down to the first template's limitNum. GetByLevel
 * turns those ids into monsters with MonsterDatabase.GetMonsterById and replaces the contents of
 * the shared GameData.curLvlMonsterBaseMap. Only the normal family passes GameData.sceneMode to
 * its sub-table lookup.
 */
using System;
using System.Collections.Generic;

[DBTableAttr("monster_distribution_templete")]
public class MonsterDistributionAttribute : Clonable
{
	[DBFieldAttr("id")]
	public int id;

	/// <summary>
	/// Id of the next template whose monsters are merged in; 0 ends the chain.
	/// </summary>
	[DBFieldAttr("sub_templete")]
	public int subTemplete;

	/// <summary>
	/// floorMin and floorMax bound the level inclusively, so a row is a candidate when floor_min
	/// &lt;= level &lt;= floor_max.
	/// </summary>
	[DBFieldAttr("floor_min")]
	public int floorMin;

	[DBFieldAttr("floor_max")]
	public float floorMax;

	/// <summary>
	/// Upper bound on the merged id list. Only the randomly chosen first template's value is used;
	/// the values on sub-templates are ignored.
	/// </summary>
	[DBFieldAttr("limit_num")]
	public int limitNum;

	public MonsterDistributionAttribute() { }
}




public class MonsterDistributionNormalAttribute : DbObjectBase<MonsterDistributionAttribute> {
	public MonsterDistributionNormalAttribute() { }

	/// <summary>
	/// Returns the first row with this id, or null when none matches; GenerateMonsterIdList relies
	/// on that null to stop walking the chain.
	/// </summary>
	public static MonsterDistributionAttribute GetById(int id) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("id", "=", id.ToString()));
		List<MonsterDistributionAttribute> data = GetDataFromDb(conditions,null,false);
		if (data != null && data.Count > 0) {
			return data[0];
		}
		else {
			return null;
		}
	}

	/// <summary>
	/// If the generated list fails CommonUtils.IsListValid, the method returns before clearing, so
	/// the previous level's map stays in place. Ids that GetMonsterById cannot resolve are skipped.
	/// Dictionary.Add throws when two ids yield the same mac.id, so the list must hold each monster
	/// once.
	/// </summary>
	public static void GetByLevel(int level) {
		List<int> monsterIdList = GenerateMonsterIdList(level);
		if (!CommonUtils.IsListValid(monsterIdList)) {
			return;
		}
		GameData.curLvlMonsterBaseMap.Clear();
		for (int i = 0; i < monsterIdList.Count; ++i) {
			MonsterAttrClone mac = MonsterDatabase.GetMonsterById(monsterIdList[i], true);
			if (mac != null) {
				GameData.curLvlMonsterBaseMap.Add(mac.id, mac);
			}
		}
	}

	protected static List<int> GenerateMonsterIdList(int level) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("floor_min", "<=", level.ToString()));
		conditions.Add(new TripleItem("floor_max", ">=", level.ToString()));
		List<MonsterDistributionAttribute> data = GetDataFromDb(conditions,null,false);
		MonsterDistributionAttribute distribution = null;
		if (data != null && data.Count > 0) {
			// UnityEngine.Random.Range with int arguments excludes the upper bound, so i is always
			// a valid index; with 3 candidate rows it yields 0, 1 or 2.
			int i = UnityEngine.Random.Range(0,data.Count);
			distribution = data[i];
		}

		List<int> idList = new List<int>();
		if (distribution != null) {
			// Captured before the loop because distribution is reassigned to each sub-template in
			// turn.
			int limitNum = distribution.limitNum;
			// The walk ends when a template has subTemplete 0 or when GetById finds no row for the
			// referenced id.
			while (distribution != null) {
				List<int> arr = MonsterDistributionSubNormalAttribute.GetMonsterIdList(distribution.id, GameData.sceneMode);
				CommonUtils.UniqueInsert(idList, arr);
				if (distribution.subTemplete == 0) {
					break;
				}
				distribution = GetById(distribution.subTemplete);
			} 

			/* must reduce count in order to avoid monster count > limitNum */
			for (int i = 0, cnt = idList.Count - limitNum; i < cnt; ++i) {
				// Example: 7 merged ids and limitNum 5 give cnt = 2, so two random positions are
				// removed, and the exclusive max keeps each index inside the shrinking list. When
				// the list is already at or under the limit, cnt <= 0 and nothing is removed.
				int deleteId = UnityEngine.Random.Range(0, idList.Count);
				idList.RemoveAt(deleteId);
			}
		}
		return idList;
	}

}

/// <summary>
/// Same columns as the base row, read from the infinite-mode table.
/// </summary>
[DBTableAttr("monster_distribution_templete_infinite")]
public class MonsterDistributionInfinite : MonsterDistributionAttribute {
	public MonsterDistributionInfinite() { }
}

/// <summary>
/// Same flow as MonsterDistributionNormalAttribute, bound to the infinite tables.
/// </summary>
public class MonsterDistributionInfiniteAttribute : DbObjectBase<MonsterDistributionInfinite> {
	public MonsterDistributionInfiniteAttribute() { }

	public static MonsterDistributionAttribute GetById(int id) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("id", "=", id.ToString()));
		List<MonsterDistributionInfinite> data = GetDataFromDb(conditions,null,false);
		if (data != null && data.Count > 0) {
			return data[0];
		}
		else {
			return null;
		}
	}

	public static void GetByLevel(int level) {
		List<int> monsterIdList = GenerateMonsterIdList(level);
		if (!CommonUtils.IsListValid(monsterIdList)) {
			return;
		}
		GameData.curLvlMonsterBaseMap.Clear();
		for (int i = 0; i < monsterIdList.Count; ++i) {
			MonsterAttrClone mac = MonsterDatabase.GetMonsterById(monsterIdList[i], true);
			if (mac != null) {
				GameData.curLvlMonsterBaseMap.Add(mac.id, mac);
			}
		}
	}

	protected static List<int> GenerateMonsterIdList(int level) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("floor_min", "<=", level.ToString()));
		conditions.Add(new TripleItem("floor_max", ">=", level.ToString()));
		List<MonsterDistributionInfinite> data = GetDataFromDb(conditions,null,false);
		// Held as the base type so that GetById's result, also typed as the base, can be assigned
		// during the chain walk.
		MonsterDistributionAttribute distribution = null;
		if (data != null && data.Count > 0) {
			int i = UnityEngine.Random.Range(0,data.Count);
			distribution = data[i];
		}

		List<int> idList = new List<int>();
		if (distribution != null) {
			int limitNum = distribution.limitNum;
			while (distribution != null) {
				// Unlike the normal family, no scene mode condition is applied to this sub-table
				// lookup.
				List<int> arr = MonsterDistributionSubInfiniteAttribute.GetMonsterIdList(distribution.id);
				CommonUtils.UniqueInsert(idList, arr);
				if (distribution.subTemplete == 0) {
					break;
				}
				distribution = GetById(distribution.subTemplete);
			}

			/* must reduce count in order to avoid monster count > limitNum */
			for (int i = 0, cnt = idList.Count - limitNum; i < cnt; ++i) {
				int deleteId = UnityEngine.Random.Range(0, idList.Count);
				idList.RemoveAt(deleteId);
			}
		}
		return idList;
	}

}


/// <summary>
/// Same columns as the base row, read from the downthrow table.
/// </summary>
[DBTableAttr("monster_distribution_templete_downthrow")]
public class MonsterDistributionDownthrow : MonsterDistributionAttribute {
	public MonsterDistributionDownthrow() { }
}

/// <summary>
/// Same flow as the other two families, bound to the downthrow tables; its sub lookup also ignores
/// scene mode.
/// </summary>
public class MonsterDistributionDownthrowAttribute : DbObjectBase<MonsterDistributionDownthrow> {
	public MonsterDistributionDownthrowAttribute() { }

	public static MonsterDistributionAttribute GetById(int id) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("id", "=", id.ToString()));
		List<MonsterDistributionDownthrow> data = GetDataFromDb(conditions,null,false);
		if (data != null && data.Count > 0) {
			return data[0];
		}
		else {
			return null;
		}
	}

	public static void GetByLevel(int level) {
		List<int> monsterIdList = GenerateMonsterIdList(level);
		if (!CommonUtils.IsListValid(monsterIdList)) {
			return;
		}
		GameData.curLvlMonsterBaseMap.Clear();
		for (int i = 0; i < monsterIdList.Count; ++i) {
			MonsterAttrClone mac = MonsterDatabase.GetMonsterById(monsterIdList[i], true);
			if (mac != null) {
				GameData.curLvlMonsterBaseMap.Add(mac.id, mac);
			}
		}
	}

	protected static List<int> GenerateMonsterIdList(int level) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("floor_min", "<=", level.ToString()));
		conditions.Add(new TripleItem("floor_max", ">=", level.ToString()));
		List<MonsterDistributionDownthrow> data = GetDataFromDb(conditions,null,false);
		MonsterDistributionAttribute distribution = null;
		if (data != null && data.Count > 0) {
			int i = UnityEngine.Random.Range(0,data.Count);
			distribution = data[i];
		}

		List<int> idList = new List<int>();
		if (distribution != null) {
			int limitNum = distribution.limitNum;
			while (distribution != null) {
				List<int> arr = MonsterDistributionSubDownthrowAttribute.GetMonsterIdList(distribution.id);
				CommonUtils.UniqueInsert(idList, arr);
				if (distribution.subTemplete == 0) {
					break;
				}
				distribution = GetById(distribution.subTemplete);
			}

			/* must reduce count in order to avoid monster count > limitNum */
			for (int i = 0, cnt = idList.Count - limitNum; i < cnt; ++i) {
				int deleteId = UnityEngine.Random.Range(0, idList.Count);
				idList.RemoveAt(deleteId);
			}
		}
		return idList;
	}

}
