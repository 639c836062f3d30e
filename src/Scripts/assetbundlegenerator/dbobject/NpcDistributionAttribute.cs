/*
 * Looks up the NPC distribution for a floor, taking the first row whose inclusive
 * min_floor..max_floor range covers the index. That row's npcList is filled from
 * NpcGroupAttribute.GetNpcListByMainId using the row id. Returns null when no range matches.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("npc_distribution_templete")]
public class NpcDistributionAttribute : DbObjectBase<NpcDistributionAttribute>
{
	[DBFieldAttr("id")]
	public int id;
	[DBFieldAttr("min_floor")]
	public int minFloor;
	[DBFieldAttr("max_floor")]
	public int maxFloor;
	[DBFieldAttr("appear_nums")]
	public int appearNums;
	
	/// <summary>
	/// Not a table column; only GetByFloor sets it.
	/// </summary>
	public List<NpcAttribute> npcList;
	
	public NpcDistributionAttribute() { }

	public static NpcDistributionAttribute GetByFloor(int index) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("min_floor", "<=", index.ToString()));
		conditions.Add(new TripleItem("max_floor", ">=", index.ToString()));
		List<NpcDistributionAttribute> data = GetDataFromDb(conditions,null,false);
		if (data != null && data.Count > 0) {
			// When ranges overlap, whichever row the query returns first wins.
			NpcDistributionAttribute result = data[0];
			result.npcList = NpcGroupAttribute.GetNpcListByMainId(result.id);
			return result;
		}
		return null;
	}
}
