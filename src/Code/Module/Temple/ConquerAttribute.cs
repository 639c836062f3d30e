/*
 * Loads conquer options from conquer_templete, keyed by type, and tracks their unlock state.
 * GetConquerMap localizes text and attaches each option's rune stone rows. The two list helpers
 * then pick from that map. One returns the unlocked and purchasable options. The other returns
 * locked options open at a given floor in the current game and scene modes. Change2Unlock and
 * RestAll2Lock write the is_unlock column.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Conquer attribute.
/// </summary>
[DBTableAttr("conquer_templete")]
public class ConquerAttribute : DbObjectBase<ConquerAttribute>
{
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("type")]
	public ConquerType type;
	
	[DBFieldAttr("name")]
	public string name;
	
	[DBFieldAttr("detail")]
	public string detail;
	
	[DBFieldAttr("sprite_name")]
	public string spriteName;
	
	[DBFieldAttr("floor_min")]
	public int floorMin;
	
	[DBFieldAttr("floor_max")]
	public int floorMax;
	
	[DBFieldAttr("game_mode")]
	public GameMode gameMode;
	
	[DBFieldAttr("scene_mode")]
	public SceneMode sceneMode;
	
	[DBFieldAttr("is_unlock")]
	public bool isUnlock;
	
	[DBFieldAttr("for_buy")]
	public bool forBuy;
	
	[DBFieldAttr("drop_rate")]
	public float dropRate;
	
	[DBFieldAttr("conquer_factor")]
	public float conquerFactor;
	
	//------
	public List<ConquerRuneStoneAttribute> rsList;
	
	public ConquerAttribute()
	{
	}
	
	public static Dictionary<ConquerType,ConquerAttribute> GetConquerMap()
	{
		List<ConquerAttribute> attrList = DbObjectBase<ConquerAttribute>.GetAllDataFromDb();
		Dictionary<ConquerType, ConquerAttribute> resultMap = new Dictionary<ConquerType, ConquerAttribute>();
		
		if (attrList != null)
		{
			foreach (ConquerAttribute attr in attrList)
			{
				attr.name = GameData.localizationDBMap[attr.name];
				attr.detail = GameData.localizationDBMap[attr.detail];
				
				attr.rsList = ConquerRuneStoneAttribute.GetListByConquerId(attr.id);
				
				// Dictionary.Add throws if two rows share a type.
				resultMap.Add(attr.type, attr);
			}
		}
		
		return resultMap;
	}
	
	public static List<ConquerAttribute> GetListByUnlockState(Dictionary<ConquerType,ConquerAttribute> map)
	{
		List<ConquerAttribute> unlockList = new List<ConquerAttribute>();
		
		if(map != null)
		{
			foreach (ConquerType type in map.Keys)
			{
				ConquerAttribute attr = map[type];
				
				// Unlocked options are appended in key order, while locked options for sale are
				// inserted at the front. With keys A (for sale), B (unlocked) and C (for sale),
				// the result is [C, A, B]. Locked options that are not for sale are left out.
				if(attr.isUnlock)
				{
					unlockList.Add(attr);
				}
				else if (attr.forBuy)
				{
					unlockList.Insert(0, attr);
				}
			}
		}
		
		return unlockList;
	}
	
	public static List<ConquerAttribute> GetLockedListByLevel(Dictionary<ConquerType,ConquerAttribute> map, int level)
	{
		List<ConquerAttribute> lockedList = new List<ConquerAttribute>();
		
		if(map != null)
		{
			foreach (ConquerType type in map.Keys)
			{
				ConquerAttribute attr = map[type];
				
				// The floor range is inclusive at both ends: floorMin 3 and floorMax 5 accept
				// levels 3, 4 and 5.
				if(!attr.isUnlock && attr.floorMin <= level && attr.floorMax >= level)
				{
					// eAmbiguous matches any current game mode.
					if(attr.gameMode == GameData.gameMode || attr.gameMode == GameMode.eAmbiguous)
					{
						// Compares enum values, so an option whose scene mode is lower than or
						// equal to the current one is included.
						if(attr.sceneMode <= GameData.sceneMode)
						{
							lockedList.Add(attr);
						}
					}
				}
			}
		}
		
		return lockedList;
	}
	
	public void Change2Unlock(bool state)
	{
		isUnlock = state;

		List<CoupleItem> setList = new List<CoupleItem>();
		setList.Add(new CoupleItem("is_unlock", Convert.ToInt32(isUnlock).ToString()));
		
		// Writes only the is_unlock column, as "1" or "0".
		UpdateDataToDb(setList);
	}
	
	public static void RestAll2Lock()
	{
		// Reloads the options from the database and writes each row separately. eBanMagicDrop ends
		// up unlocked and every other type locked.
		Dictionary<ConquerType, ConquerAttribute> map = GetConquerMap();
		
		foreach (ConquerAttribute attr in map.Values)
		{
			if (attr.type == ConquerType.eBanMagicDrop)
			{
				attr.Change2Unlock(true);
			}
			else
			{
				attr.Change2Unlock(false);
			}
		}
	}
}
