/*
 * Looks up which trap, auxiliary and terrain types apply to a floor, with one set of tables for
 * each of three modes: normal, infinite and downthrow. Each mode pairs a row type carrying the
 * table name with a DbObjectBase wrapper. The wrapper's GetTypeListByFloor finds the main row
 * covering the floor, then asks the three matching sub-pool wrappers for the types linked to that
 * row's id. The normal tables are also filtered on GameData.sceneMode, so their result depends on
 * the current scene mode as well as the floor. LocalizationAttribute maps the localization table.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared shape of a main row: a floor range, one main type with a rate for each of trap, auxiliary
/// and terrain, and appearance counts for the sub types. It has no table attribute, so each mode's
/// subclass supplies the table.
/// </summary>
public class InteractiveAttribute : Clonable
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("min_floor")]
    public int minFloor;
    [DBFieldAttr("max_floor")]
    public int maxFloor;
    [DBFieldAttr("main_trap_type")]
    public TrapType mainTrapType;
    [DBFieldAttr("main_trap_rate")]
    public float mainTrapRate;
    [DBFieldAttr("main_auxiliary_type")]
    public AuxiliaryType mainAuxiliaryType;
    [DBFieldAttr("main_auxiliary_rate")]
    public float mainAuxiliaryRate;
    [DBFieldAttr("main_terrain_type")]
    public TerrainType mainTerrainType;
    [DBFieldAttr("main_terrain_rate")]
    public float mainTerrainRate;
    [DBFieldAttr("sub_trap_appear_nums")]
    public int subTrapAppearNums;
    [DBFieldAttr("sub_auxiliary_appear_nums")]
    public int subAuxiliaryAppearNums;
    [DBFieldAttr("sub_terrain_appear_nums")]
    public int subTerrainAppearNums;

    /// <summary>
    /// These three lists have no DBFieldAttr and are not read from the row; GetTypeListByFloor
    /// fills them afterwards from the sub-pool tables.
    /// </summary>
    public List<TrapType> subTrapTypeList;
    public List<AuxiliaryType> subAuxiliaryTypeList;
    public List<TerrainType> subTerrainTypeList;
}
[System.Serializable]
[DBTableAttr("interactive_templete")]
public class InteractiveNormalAttr : InteractiveAttribute{
    /// <summary>
    /// Only the normal table has this column; the infinite and downthrow row types add no fields.
    /// </summary>
    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode;
}

public class InteractiveNormalAttribute : DbObjectBase<InteractiveNormalAttr>
{
    /// <summary>
    /// Finds the row whose range holds the floor. With index 5, a row with min_floor 3 and
    /// max_floor 8 matches because 3 &lt;= 5 and 5 &lt;= 8. If ranges overlap, only the first
    /// returned row is used, and null comes back when no row matches.
    /// </summary>
    public static InteractiveAttribute GetTypeListByFloor(int index){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("min_floor", "<=", index.ToString())); 
		conditions.Add(new TripleItem("max_floor", ">=", index.ToString())); 
		conditions.Add(new TripleItem("scene_mode", "=", GameData.sceneMode.ToString())); 
		List<InteractiveNormalAttr> list = GetDataFromDb(conditions);
        if(list!=null && list.Count>0){
            // The row itself is returned with the three sub lists set on it. A sub list is null if
            // its own query returned null.
            InteractiveAttribute ret =list[0];
            ret.subAuxiliaryTypeList=InteractiveSubAuxiliaryNormalAttribute.GetTypeListByMainId(ret.id);
            ret.subTrapTypeList=InteractiveSubTrapNormalAttribute.GetTypeListByMainId(ret.id);
            ret.subTerrainTypeList=InteractiveSubTerrainNormalAttribute.GetTypeListByMainId(ret.id);

            return ret;
        }

        return null;
    }
}
[System.Serializable]
[DBTableAttr("interactive_templete_infinite")]
public class InteractiveInfiniteAttr : InteractiveAttribute{
    
}
public class InteractiveInfiniteAttribute : DbObjectBase<InteractiveInfiniteAttr>
{
    /// <summary>
    /// Same range lookup as the normal mode but on interactive_templete_infinite, with no scene
    /// mode condition.
    /// </summary>
    public static InteractiveAttribute GetTypeListByFloor(int index){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("min_floor", "<=", index.ToString())); 
		conditions.Add(new TripleItem("max_floor", ">=", index.ToString())); 
		List<InteractiveInfiniteAttr> list = GetDataFromDb(conditions);
        if(list!=null && list.Count>0){
            InteractiveAttribute ret =list[0];
            ret.subAuxiliaryTypeList=InteractiveSubAuxiliaryInfiniteAttribute.GetTypeListByMainId(ret.id);
            ret.subTrapTypeList=InteractiveSubTrapInfiniteAttribute.GetTypeListByMainId(ret.id);
            ret.subTerrainTypeList=InteractiveSubTerrainInfiniteAttribute.GetTypeListByMainId(ret.id);

            return ret;
        }

        return null;
    }
}
[System.Serializable]
[DBTableAttr("interactive_templete_downthrow")]
public class InteractiveDownthrowAttr : InteractiveAttribute{
    
}
public class InteractiveDownthrowAttribute : DbObjectBase<InteractiveDownthrowAttr>
{
    /// <summary>
    /// Same range lookup on interactive_templete_downthrow, also without a scene mode condition.
    /// </summary>
    public static InteractiveAttribute GetTypeListByFloor(int index){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("min_floor", "<=", index.ToString())); 
		conditions.Add(new TripleItem("max_floor", ">=", index.ToString())); 
		List<InteractiveDownthrowAttr> list = GetDataFromDb(conditions);
        if(list!=null && list.Count>0){
            InteractiveAttribute ret =list[0];
            ret.subAuxiliaryTypeList=InteractiveSubAuxiliaryDownthrowAttribute.GetTypeListByMainId(ret.id);
            ret.subTrapTypeList=InteractiveSubTrapDownthrowAttribute.GetTypeListByMainId(ret.id);
            ret.subTerrainTypeList=InteractiveSubTerrainDownthrowAttribute.GetTypeListByMainId(ret.id);

            return ret;
        }

        return null;
    }
}
/// <summary>
/// Shared shape of one auxiliary sub-pool entry: its id, the id of the main row it belongs to, and
/// the auxiliary type it offers.
/// </summary>
public class InteractiveSubAuxiliaryAttribute : Clonable
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("main_id")]
    public int mainId;
    [DBFieldAttr("type")]
    public AuxiliaryType type;
}

[System.Serializable]
[DBTableAttr("interactive_sub_auxiliary_pool_templete")]
public class InteractiveSubAuxiliaryNormalAttr : InteractiveSubAuxiliaryAttribute{
    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode;
}

public class InteractiveSubAuxiliaryNormalAttribute : DbObjectBase<InteractiveSubAuxiliaryNormalAttr>
{
    /// <summary>
    /// Collects the type of every normal auxiliary pool row tied to mainId and the current scene
    /// mode, in the order the rows come back. An empty query result gives an empty list; a null one
    /// gives null.
    /// </summary>
    public static List<AuxiliaryType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
        conditions.Add(new TripleItem("scene_mode", "=", GameData.sceneMode.ToString())); 
		List<InteractiveSubAuxiliaryNormalAttr> list = GetDataFromDb(conditions);
        if(list!=null){
            List<AuxiliaryType> ret =new List<AuxiliaryType>();
            foreach(InteractiveSubAuxiliaryAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}
[System.Serializable]
[DBTableAttr("interactive_sub_auxiliary_pool_templete_infinite")]
public class InteractiveSubAuxiliaryInfiniteAttr : InteractiveSubAuxiliaryAttribute{
    
}
public class InteractiveSubAuxiliaryInfiniteAttribute : DbObjectBase<InteractiveSubAuxiliaryInfiniteAttr>
{
    /// <summary>
    /// Same collection from the infinite auxiliary pool, keyed on main_id alone.
    /// </summary>
    public static List<AuxiliaryType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
		List<InteractiveSubAuxiliaryInfiniteAttr> list = GetDataFromDb(conditions);
        if(list!=null){
            List<AuxiliaryType> ret =new List<AuxiliaryType>();
            foreach(InteractiveSubAuxiliaryAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}
[System.Serializable]
[DBTableAttr("interactive_sub_auxiliary_pool_templete_downthrow")]
public class InteractiveSubAuxiliaryDownthrowAttr : InteractiveSubAuxiliaryAttribute{
    
}
public class InteractiveSubAuxiliaryDownthrowAttribute : DbObjectBase<InteractiveSubAuxiliaryDownthrowAttr>
{
    /// <summary>
    /// Same collection from the downthrow auxiliary pool, keyed on main_id alone.
    /// </summary>
    public static List<AuxiliaryType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
		List<InteractiveSubAuxiliaryDownthrowAttr> list = GetDataFromDb(conditions);
        if(list!=null){
            List<AuxiliaryType> ret =new List<AuxiliaryType>();
            foreach(InteractiveSubAuxiliaryAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}
/// <summary>
/// Unlike the trap and auxiliary shapes, this terrain row type carries its own table name and
/// serves directly as the normal terrain pool row. The infinite and downthrow subclasses declare
/// their own table names.
/// </summary>
[System.Serializable]
[DBTableAttr("interactive_sub_terrain_pool_templete")]
public class InteractiveSubTerrainAttribute : Clonable
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("main_id")]
    public int mainId;
    [DBFieldAttr("type")]
    public TerrainType type;
}

public class InteractiveSubTerrainNormalAttribute : DbObjectBase<InteractiveSubTerrainAttribute>
{
    /// <summary>
    /// Unlike the normal auxiliary and trap lookups, this adds no scene_mode condition, so every
    /// terrain row tied to mainId is returned whatever GameData.sceneMode holds.
    /// </summary>
    public static List<TerrainType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
		List<InteractiveSubTerrainAttribute> list = GetDataFromDb(conditions);
        if(list!=null){
            List<TerrainType> ret =new List<TerrainType>();
            foreach(InteractiveSubTerrainAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}
[System.Serializable]
[DBTableAttr("interactive_sub_terrain_pool_templete_infinite")]
public class InteractiveSubTerrainInfiniteAttr : InteractiveSubTerrainAttribute{
    
}
public class InteractiveSubTerrainInfiniteAttribute : DbObjectBase<InteractiveSubTerrainInfiniteAttr>
{
    /// <summary>
    /// Terrain types from the infinite pool for one main row; null when the query returns null.
    /// </summary>
    public static List<TerrainType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
		List<InteractiveSubTerrainInfiniteAttr> list = GetDataFromDb(conditions);
        if(list!=null){
            List<TerrainType> ret =new List<TerrainType>();
            foreach(InteractiveSubTerrainAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}
[System.Serializable]
[DBTableAttr("interactive_sub_terrain_pool_templete_downthrow")]
public class InteractiveSubTerrainDownthrowAttr : InteractiveSubTerrainAttribute{
  
}
public class InteractiveSubTerrainDownthrowAttribute : DbObjectBase<InteractiveSubTerrainDownthrowAttr>
{
    /// <summary>
    /// Terrain types from the downthrow pool for one main row, in row order.
    /// </summary>
    public static List<TerrainType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
		List<InteractiveSubTerrainDownthrowAttr> list = GetDataFromDb(conditions);
        if(list!=null){
            List<TerrainType> ret =new List<TerrainType>();
            foreach(InteractiveSubTerrainAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}
/// <summary>
/// Shared shape of one trap sub-pool entry, linked to its main row through mainId.
/// </summary>
public class InteractiveSubTrapAttribute : Clonable
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("main_id")]
    public int mainId;
    [DBFieldAttr("type")]
    public TrapType type;
}
[System.Serializable]
[DBTableAttr("interactive_sub_trap_pool_templete")]
public class InteractiveSubTrapNormalAttr : InteractiveSubTrapAttribute{
    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode;
}

public class InteractiveSubTrapNormalAttribute : DbObjectBase<InteractiveSubTrapNormalAttr>
{   
    /// <summary>
    /// Trap types from the normal pool, filtered on both mainId and the current scene mode, the
    /// same scene filter GetTypeListByFloor applies to the normal main table.
    /// </summary>
    public static List<TrapType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
		conditions.Add(new TripleItem("scene_mode", "=", GameData.sceneMode.ToString())); 
		List<InteractiveSubTrapNormalAttr> list = GetDataFromDb(conditions);
        if(list!=null){
            List<TrapType> ret =new List<TrapType>();
            foreach(InteractiveSubTrapAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}

[System.Serializable]
[DBTableAttr("interactive_sub_trap_pool_templete_infinite")]
public class InteractiveSubTrapInfiniteAttr : InteractiveSubTrapAttribute{
    
}
public class InteractiveSubTrapInfiniteAttribute : DbObjectBase<InteractiveSubTrapInfiniteAttr>
{
    /// <summary>
    /// Trap types from the infinite pool for one main row.
    /// </summary>
    public static List<TrapType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
		List<InteractiveSubTrapInfiniteAttr> list = GetDataFromDb(conditions);
        if(list!=null){
            List<TrapType> ret =new List<TrapType>();
            foreach(InteractiveSubTrapAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}
[System.Serializable]
[DBTableAttr("interactive_sub_trap_pool_templete_downthrow")]
public class InteractiveSubTrapDownthrowAttr : InteractiveSubTrapAttribute{
    
}
public class InteractiveSubTrapDownthrowAttribute : DbObjectBase<InteractiveSubTrapDownthrowAttr>
{
    /// <summary>
    /// Trap types from the downthrow pool for one main row.
    /// </summary>
    public static List<TrapType> GetTypeListByMainId(int mainId){
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("main_id", "=", mainId.ToString())); 
		List<InteractiveSubTrapDownthrowAttr> list = GetDataFromDb(conditions);
        if(list!=null){
            List<TrapType> ret =new List<TrapType>();
            foreach(InteractiveSubTrapAttribute a in list){
                ret.Add(a.type);
            }

            return ret;
        }

        return null;
    }
}
/// <summary>
/// Maps the localization table: an id, a LocalizationType and the string held in field, which
/// defaults to empty.
/// </summary>
[DBTableAttr("localization")]
public class LocalizationAttribute : DbObjectBase<LocalizationAttribute>
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("type")]
    public LocalizationType type;
    [DBFieldAttr("field")]
    public string field = string.Empty;
}
