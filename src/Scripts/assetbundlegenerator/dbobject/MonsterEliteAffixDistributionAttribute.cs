/*
 * Finds the elite affixes allowed on a floor, in three table variants (normal, infinite,
 * downthrow) that share one row shape. Each GetByFloor selects rows whose inclusive floor range
 * covers the index, loads the EliteMonsterAffixTemplete named by each row's affixId, and converts
 * it with MakeAffixAttribute. The result therefore holds one localized affix per matching row, in
 * query order, and two rows naming the same affix yield two entries. Only the normal variant adds
 * a scene_mode condition from GameData.sceneMode.
 */
using System.Collections.Generic;

/// <summary>
/// Columns common to all three variants; each subclass carries its own table attribute.
/// </summary>
[DBTableAttr("table_name")]
public class MonsterEliteAffixDistributionAttr : Clonable {
	[DBFieldAttr("id")]
	public int id;

	/// <summary>
	/// Id of an EliteMonsterAffixTemplete row.
	/// </summary>
	[DBFieldAttr("affix_id")]
	public int affixId;

	[DBFieldAttr("floor_min")]
	public int floorMin;

	[DBFieldAttr("floor_max")]
	public int floorMax;

	public MonsterEliteAffixDistributionAttr() { }
}


[DBTableAttr("monster_elite_affix_distribution_templete")]
public class MonsterEliteAffixDistributionNormalAttr : MonsterEliteAffixDistributionAttr {
	/// <summary>
	/// Only the normal table has this column, and it matches the extra query condition in that
	/// variant's GetByFloor.
	/// </summary>
	[DBFieldAttr("scene_mode")]
	public SceneMode sceneMode;

	public MonsterEliteAffixDistributionNormalAttr() { }
}

public class MonsterEliteAffixDistributionNormalAttribute : DbObjectBase<MonsterEliteAffixDistributionNormalAttr> {
	public MonsterEliteAffixDistributionNormalAttribute() { }

	/// <summary>
	/// index is the floor, so a row with floor_min 3 and floor_max 5 matches for 3, 4 and 5.
	/// Returns an empty list when nothing matches.
	/// </summary>
	public static List<MonsterAffixAttribute> GetByFloor(int index) {
		List<MonsterAffixAttribute> affixs = new List<MonsterAffixAttribute>();
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("floor_min", "<=", index.ToString()));
		conditions.Add(new TripleItem("floor_max", ">=", index.ToString()));
		conditions.Add(new TripleItem("scene_mode", "=", GameData.sceneMode.ToString()));
		List<MonsterEliteAffixDistributionNormalAttr> data = GetDataFromDb(conditions,null,false);
		if (CommonUtils.IsListValid(data)) {
			foreach (MonsterEliteAffixDistributionNormalAttr attr in data) {
				// Each row triggers its own template lookup and conversion, which rewrites that
				// template's name and detail with localized text.
				EliteMonsterAffixTemplete eliAffixAttr = EliteMonsterAffixTemplete.GetDataById(attr.affixId, false);
				affixs.Add(EliteMonsterAffixTemplete.MakeAffixAttribute(eliAffixAttr));
			}
		}
		return affixs;
	}
}

[DBTableAttr("monster_elite_affix_distribution_templete_infinite")]
public class MonsterEliteAffixDistributionInfiniteAttr : MonsterEliteAffixDistributionAttr {
	public MonsterEliteAffixDistributionInfiniteAttr() { }
}

public class MonsterEliteAffixDistributionInfiniteAttribute : DbObjectBase<MonsterEliteAffixDistributionInfiniteAttr> {
	public MonsterEliteAffixDistributionInfiniteAttribute() { }

	public static List<MonsterAffixAttribute> GetByFloor(int index) {
		List<MonsterAffixAttribute> affixs = new List<MonsterAffixAttribute>();
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("floor_min", "<=", index.ToString()));
		conditions.Add(new TripleItem("floor_max", ">=", index.ToString()));
		// No scene mode condition here, unlike the normal variant.
		List<MonsterEliteAffixDistributionInfiniteAttr> data = GetDataFromDb(conditions,null,false);
		if (CommonUtils.IsListValid(data)) {
			foreach (MonsterEliteAffixDistributionInfiniteAttr attr in data) {
				EliteMonsterAffixTemplete eliAffixAttr = EliteMonsterAffixTemplete.GetDataById(attr.affixId, false);
				affixs.Add(EliteMonsterAffixTemplete.MakeAffixAttribute(eliAffixAttr));
			}
		}
		return affixs;
	}
}

[DBTableAttr("monster_elite_affix_distribution_templete_downthrow")]
public class MonsterEliteAffixDistributionDownthrowAttr : MonsterEliteAffixDistributionAttr {
	public MonsterEliteAffixDistributionDownthrowAttr() { }
}

public class MonsterEliteAffixDistributionDownthrowAttribute : DbObjectBase<MonsterEliteAffixDistributionDownthrowAttr> {
	public MonsterEliteAffixDistributionDownthrowAttribute() { }

	public static List<MonsterAffixAttribute> GetByFloor(int index) {
		List<MonsterAffixAttribute> affixs = new List<MonsterAffixAttribute>();
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("floor_min", "<=", index.ToString()));
		conditions.Add(new TripleItem("floor_max", ">=", index.ToString()));
		// Same query as the infinite variant, run against the downthrow table.
		List<MonsterEliteAffixDistributionDownthrowAttr> data = GetDataFromDb(conditions,null,false);
		if (CommonUtils.IsListValid(data)) {
			foreach (MonsterEliteAffixDistributionDownthrowAttr attr in data) {
				EliteMonsterAffixTemplete eliAffixAttr = EliteMonsterAffixTemplete.GetDataById(attr.affixId, false);
				affixs.Add(EliteMonsterAffixTemplete.MakeAffixAttribute(eliAffixAttr));
			}
		}
		return affixs;
	}
}
