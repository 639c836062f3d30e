/*
 * Loads NPC templates and localizes their name and detail through GameData.localizationDBMap
 * before returning them. The name is always looked up, but the detail only when it is non-empty,
 * so rows with no detail keep it as is.
 */
using System.Collections.Generic;

[DBTableAttr("npc_templete")]
public class NpcAttribute : DbObjectBase<NpcAttribute>
{
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("type")]
	public NpcType type;

	[DBFieldAttr("name")]
	public string name;

	[DBFieldAttr("detail")]
	public string detail;

	[DBFieldAttr("appear_rate")]
	public float appearRate;

	[DBFieldAttr("prefab_name")]
	public string prefabName;

	[DBFieldAttr("interval_min")]
	public int intervalMin;

	public NpcAttribute() { }

	/// <summary>
	/// Keys the map by type, and Dictionary.Add throws on a repeated type, so the table must hold
	/// one row per NpcType. A missing localization key throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<NpcType, NpcAttribute> GetNpcMap() {
		List<NpcAttribute> npcs = GetAllDataFromDb(false);
		Dictionary<NpcType, NpcAttribute> npcMap = new Dictionary<NpcType, NpcAttribute>();
		if (npcs != null) {
			foreach (NpcAttribute npc in npcs) {
				npc.name = GameData.localizationDBMap[npc.name];
				if (npc.detail != null && npc.detail.Length > 0) {
					npc.detail = GameData.localizationDBMap[npc.detail];
				}
				npcMap.Add(npc.type, npc);
			}
		}
		return npcMap;
	}

	/// <summary>
	/// Returns the first row of the given type, localized, or null when none exists. The type is
	/// compared by its enum member name.
	/// </summary>
	public static NpcAttribute GetByType(NpcType type) {
		List<TripleItem> conditions = new List<TripleItem>();
		conditions.Add(new TripleItem("type", "=", type.ToString()));
		List<NpcAttribute> result = GetDataFromDb(conditions,null,false);
		if (result != null && result.Count > 0) {
			NpcAttribute npc = result[0];
			npc.name = GameData.localizationDBMap[npc.name];
			if (npc.detail != null && npc.detail.Length > 0) {
				npc.detail = GameData.localizationDBMap[npc.detail];
			}
			return npc;
		} else {
			return null;
		}
	}
}
