/*
 * Loads the monster_group_templete row whose stats replace a monster template's hp, damage, rates
 * and armor. GetByMainId filters by the monster id and by the current GameData.sceneMode.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("monster_group_templete")]
public class MonsterGroupAttrClone : DbObjectBase<MonsterGroupAttrClone>
{
	[DBFieldAttr("id")]
	public int id;
	[DBFieldAttr("main_id")]
	public int mainId;
	[DBFieldAttr("hp")]
	public float hp;
	[DBFieldAttr("damage")]
	public float damage;
	[DBFieldAttr("hit_rate")]
	public float hitRate;
	
	[DBFieldAttr("dodge_rate")]
	public float dodgeRate;
	
	[DBFieldAttr("blk_rate")]
	public float blkRate;

	[DBFieldAttr("critical_rate")]
	public float criticalRate;

	[DBFieldAttr("armor")]
	public float armor;
	
	[DBFieldAttr("resist_rate")]
	public float resistRate;
	
	[DBFieldAttr("scene_mode")]
	public SceneMode sceneMode;
	
	public MonsterGroupAttrClone()
	{
	}
	
	public static MonsterGroupAttrClone GetByMainId(int mainId)
	{
		List<TripleItem> wheriItemList = new List<TripleItem>();
		wheriItemList.Add(new TripleItem("main_id", "=", mainId.ToString()));
		// The filter reads the global scene mode at call time, so the same mainId can give
		// different rows, or none, in different modes.
		wheriItemList.Add(new TripleItem("scene_mode", "=", GameData.sceneMode.ToString()));
		List<MonsterGroupAttrClone> groupList = DbObjectBase<MonsterGroupAttrClone>.GetDataFromDb(wheriItemList);
		
		if (CommonUtils.IsListValid(groupList))
		{
			// Only the first match is used.
			return groupList[0];
		}
		return null;
	}
}
