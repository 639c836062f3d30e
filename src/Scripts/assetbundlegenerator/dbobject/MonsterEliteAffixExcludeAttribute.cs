/*
 * Collects the elite affix ids to leave out for a given set of normal affix ids. For each input id
 * it queries the exclusion rows whose normal_affix_id matches, and gathers their eliteAffixId
 * values once each, in first-seen order.
 */
using System;
using System.Collections.Generic;

[DBTableAttr("monster_elite_affix_exclude_templete")]
[Serializable]
public class MonsterEliteAffixExcludeAttribute : DbObjectBase<MonsterEliteAffixExcludeAttribute>
{
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("normal_affix_id")]
	public int normalAffixId;

	[DBFieldAttr("elite_affix_id")]
	public int eliteAffixId;

	public MonsterEliteAffixExcludeAttribute() { }

	/// <summary>
	/// Runs one query per input id. An input that fails CommonUtils.IsListValid gives an empty
	/// list.
	/// </summary>
	public static List<int> GetExcludeListByMonsterId(List<int> idList) {
		List<int> excludeList = new List<int>();
		if (CommonUtils.IsListValid(idList)) {
			for (int i = 0; i < idList.Count; i++) {
				List<TripleItem> conditions = new List<TripleItem>();
				conditions.Add(new TripleItem("normal_affix_id", "=", idList[i].ToString()));
				List<MonsterEliteAffixExcludeAttribute> data = GetDataFromDb(conditions,null,false);
				if (CommonUtils.IsListValid(data)) {
					foreach (MonsterEliteAffixExcludeAttribute attr in data) {
						// The linear IndexOf check keeps duplicates out: if inputs 1 and 2 both
						// exclude elite affix 9, 9 appears once.
						if (excludeList.IndexOf(attr.eliteAffixId) == -1) {
							excludeList.Add(attr.eliteAffixId);
						}
					}
				}
			}
		}
		return excludeList;
	}
}
