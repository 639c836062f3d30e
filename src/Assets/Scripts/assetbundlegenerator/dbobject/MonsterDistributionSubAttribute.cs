/*
 * Maps rows that link a distribution template, through main_id, to one monster id each, in three
 * table variants matching the distribution families. Each GetMonsterIdList queries the rows for
 * one template and returns their monster ids in query order. It returns an empty list, not null,
 * when nothing matches or the query gives null. The normal variant also narrows rows by scene
 * mode, passing the enum member's name as the condition value; the other two ignore scene mode.
 */
using System.Collections.Generic;

public class MonsterDistributionSubAttribute : Clonable {
	[DBFieldAttr("id")]
	public int id;

	/// <summary>
	/// Id of the distribution template row this entry belongs to.
	/// </summary>
	[DBFieldAttr("main_id")]
	public int mainId;

	[DBFieldAttr("monster_id")]
	public int monsterId;

	public MonsterDistributionSubAttribute() { }
}


/// <summary>
/// Declares no scene_mode field of its own; that column is used only as a query condition in
/// MonsterDistributionSubNormalAttribute.
/// </summary>
[DBTableAttr("monster_distribution_sub_templete")]
public class MonsterDistributionSubNormalAttr : MonsterDistributionSubAttribute { 
	public MonsterDistributionSubNormalAttr() { }
}

public class MonsterDistributionSubNormalAttribute : DbObjectBase<MonsterDistributionSubNormalAttr> {

	public MonsterDistributionSubNormalAttribute() {}

	public static List<int> GetMonsterIdList(int mainId, SceneMode sceneMode) {
		List<int> arr = new List<int>();
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("main_id", "=", mainId.ToString()));
		conditions.Add(new TripleItem("scene_mode", "=", sceneMode.ToString()));
		List<MonsterDistributionSubNormalAttr> data = GetDataFromDb(conditions,null,false);
		if (data != null && data.Count > 0) {
			// Adds one id per row. Monster ids repeated across rows are kept here and left to the
			// caller's merge.
			foreach (MonsterDistributionSubNormalAttr distribution in data) {
				arr.Add(distribution.monsterId);
			}
		}
		return arr;
	}
}



[DBTableAttr("monster_distribution_sub_templete_infinite")]
public class MonsterDistributionSubInfinite : MonsterDistributionSubAttribute { 
	public MonsterDistributionSubInfinite() { }
}

public class MonsterDistributionSubInfiniteAttribute : DbObjectBase<MonsterDistributionSubInfinite> {

	public MonsterDistributionSubInfiniteAttribute() {}

	/// <summary>
	/// Matches on main_id alone.
	/// </summary>
	public static List<int> GetMonsterIdList(int mainId) {
		List<int> arr = new List<int>();
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("main_id", "=", mainId.ToString()));
		List<MonsterDistributionSubInfinite> data = GetDataFromDb(conditions,null,false);
		if (data != null && data.Count > 0) {
			foreach (MonsterDistributionSubInfinite distribution in data) {
				arr.Add(distribution.monsterId);
			}
		}
		return arr;
	}
}


[DBTableAttr("monster_distribution_sub_templete_downthrow")]
public class MonsterDistributionSubDownthrow : MonsterDistributionSubAttribute { 
	public MonsterDistributionSubDownthrow() { }
}

public class MonsterDistributionSubDownthrowAttribute : DbObjectBase<MonsterDistributionSubDownthrow> {

	public MonsterDistributionSubDownthrowAttribute() {}

	/// <summary>
	/// Matches on main_id alone, like the infinite variant.
	/// </summary>
	public static List<int> GetMonsterIdList(int mainId) {
		List<int> arr = new List<int>();
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("main_id", "=", mainId.ToString()));
		List<MonsterDistributionSubDownthrow> data = GetDataFromDb(conditions,null,false);
		if (data != null && data.Count > 0) {
			foreach (MonsterDistributionSubDownthrow distribution in data) {
				arr.Add(distribution.monsterId);
			}
		}
		return arr;
	}
}
