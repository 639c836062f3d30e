/*
 * Loads debuff display info from debuff_templete and indexes it by debuff state. GetInfoList
 * builds the map with localized name and detail. GetInfoByType reads GameData.debuffAttrInfos
 * instead of the database.
 */
using System.Collections.Generic;

//船新的buff模型 
[DBTableAttr("debuff_templete")]
public class DebuffInfoAttribute : DbObjectBase<DebuffInfoAttribute>
{
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("type")]
	public ActorDebuffState type;
	
	[DBFieldAttr("name")]
	public string name;
	
	[DBFieldAttr("detail")]
	public string detail;
	
	[DBFieldAttr("sprite_name")]
	public string spriteName;
	
	[DBFieldAttr("show_count")]
	public bool showCount;
	
	public DebuffInfoAttribute()
	{
	}
	
	public static Dictionary<ActorDebuffState, DebuffInfoAttribute> GetInfoList()
	{
		List<DebuffInfoAttribute> attrList = DbObjectBase<DebuffInfoAttribute>.GetAllDataFromDb();
		Dictionary<ActorDebuffState, DebuffInfoAttribute> tempMap = new Dictionary<ActorDebuffState, DebuffInfoAttribute>();
		if (attrList != null)
		{
			foreach (DebuffInfoAttribute attr in attrList)
			{
				attr.name = GameData.localizationDBMap[attr.name];
				attr.detail = GameData.localizationDBMap[attr.detail];
				
				// Uses indexer assignment, so if two rows share a type the later row wins instead
				// of throwing.
				tempMap[attr.type] = attr;
			}
		}
		return tempMap;
	}
	
	public static DebuffInfoAttribute GetInfoByType(ActorDebuffState type)
	{
		// Returns null when the map is not loaded or lacks the type.
		if (GameData.debuffAttrInfos != null && GameData.debuffAttrInfos.ContainsKey(type))
		{
			return GameData.debuffAttrInfos[type];
		}
		
		return null;
	}
};
