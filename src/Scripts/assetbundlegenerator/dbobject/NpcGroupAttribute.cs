/*
 * Links distribution rows to NPC types with per-group appear rates, filtered by the current
 * GameData.sceneMode. GetNpcListByMainId resolves each group row into a localized NpcAttribute,
 * then adjusts it for the group and for the game mode.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("npc_group_templete")]
public class NpcGroupAttribute : DbObjectBase<NpcGroupAttribute>
{
	[DBFieldAttr("id")]
	public int id;
	[DBFieldAttr("main_id")]
	public int mainId;
	[DBFieldAttr("npc_type")]
	public NpcType npcType;
	[DBFieldAttr("appear_rate")]
	public float appearRate;
	[DBFieldAttr("scene_mode")]
	public SceneMode sceneMode;

	public NpcGroupAttribute() { }

	public static List<NpcGroupAttribute> GetListByMainId(int mainId) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("main_id", "=", mainId.ToString()));
		conditions.Add(new TripleItem("scene_mode", "=", GameData.sceneMode.ToString()));
		List<NpcGroupAttribute> ngs = GetDataFromDb(conditions,null,false);
		// Passes through whatever the query gives, including null; GetNpcListByMainId checks for
		// null before iterating.
		return ngs;
	}

	public static List<NpcAttribute> GetNpcListByMainId(int mainId) {
		List<NpcGroupAttribute> result = GetListByMainId(mainId);
		List<NpcAttribute> arr = new List<NpcAttribute>();
		if (result != null) {
			foreach (NpcGroupAttribute ng in result) {
				NpcAttribute npc = NpcAttribute.GetByType(ng.npcType); // get shallow npc
				if (npc != null) {
					// Only a positive group rate replaces the NPC's own rate; 0 or less keeps the
					// template value.
					if (ng.appearRate > 0) {
						npc.appearRate = ng.appearRate;
					}
					// Outside GameMode.eNormal, every NPC gets intervalMin 5 regardless of its
					// table value.
					if (GameData.gameMode != GameMode.eNormal) {
						npc.intervalMin = 5;
					}
					arr.Add(npc);
				}
			}
		}
		return arr;
	}
}
