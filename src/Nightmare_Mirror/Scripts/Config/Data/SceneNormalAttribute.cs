/*
 * Gives per-floor scene settings from three tables: scene_level, scene_level_infinite and
 * scene_level_downthrow. Each lookup class filters its table by floor_index and mode and returns
 * the first match as a SceneAttribute, so callers read all three through one type.
 * SceneInfiniteAttr and SceneDownthrowAttr add no fields; they differ from SceneAttribute only in
 * the table named by their DBTableAttr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SceneNormalAttribute : DbObjectBase<SceneAttribute>
{
    public SceneNormalAttribute()
    { }

    /// <summary>
    /// 通过楼层和模式获取
    /// </summary>
    /// <param name="index"></param>
    /// <param name="mode"></param>
    /// <returns></returns>
    public static SceneAttribute GetByFloorAndMode(int index, SceneMode mode)
    {
        List<SceneAttribute> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        // Both conditions are built from text: index 3 becomes "3", and the mode enum becomes its
        // member name through ToString.
        fields.Add(new TripleItem("floor_index", DbConstants.SIGN_EQUAL, index.ToString()));
        fields.Add(new TripleItem("mode", DbConstants.SIGN_EQUAL, mode.ToString()));
        rst = GetDataFromDb(fields);
        // Returns null when the query yields null or nothing. Otherwise it returns the first row,
        // even if several rows share the floor and mode.
        if (rst != null && rst.Count > 0)
        {
            return rst[0];
        }
        return null;
    }
}

#region infinite

/// <summary>
/// 场景无尽模式的基准
/// </summary>
[Serializable]
[DBTableAttr("scene_level_infinite")]
public class SceneInfiniteAttr : SceneAttribute
{
    public SceneInfiniteAttr()
    {

    }
}

public class SceneInfiniteAttribute : DbObjectBase<SceneInfiniteAttr>
{
    public SceneInfiniteAttribute()
    { }

    /// <summary>
    /// 通过楼层和模式获取
    /// </summary>
    /// <param name="index"></param>
    /// <param name="mode"></param>
    /// <returns></returns>
    public static SceneAttribute GetByFloorAndMode(int index, SceneMode mode)
    {
        // Same filter as the normal lookup, but rows come back typed as SceneInfiniteAttr and are
        // returned upcast to SceneAttribute.
        List<SceneInfiniteAttr> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("floor_index", DbConstants.SIGN_EQUAL, index.ToString()));
        fields.Add(new TripleItem("mode", DbConstants.SIGN_EQUAL, mode.ToString()));
        rst = GetDataFromDb(fields);
        if (rst != null && rst.Count > 0)
        {
            return rst[0];
        }
        return null;
    }
}

#endregion

#region downthrow

/// <summary>
/// 场景下落模式的基准
/// </summary>
[Serializable]
[DBTableAttr("scene_level_downthrow")]
public class SceneDownthrowAttr : SceneAttribute
{
    public SceneDownthrowAttr()
    {

    }
}

public class SceneDownthrowAttribute : DbObjectBase<SceneDownthrowAttr>
{
    public SceneDownthrowAttribute()
    { }

    /// <summary>
    /// 通过楼层和模式获取
    /// </summary>
    /// <param name="index"></param>
    /// <param name="mode"></param>
    /// <returns></returns>
    public static SceneAttribute GetByFloorAndMode(int index, SceneMode mode)
    {
        // Downthrow counterpart: the same floor_index and mode filter and the same first-row rule,
        // with rows typed as SceneDownthrowAttr.
        List<SceneDownthrowAttr> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("floor_index", DbConstants.SIGN_EQUAL, index.ToString()));
        fields.Add(new TripleItem("mode", DbConstants.SIGN_EQUAL, mode.ToString()));
        rst = GetDataFromDb(fields);
        if (rst != null && rst.Count > 0)
        {
            return rst[0];
        }
        return null;
    }
}

#endregion

/// <summary>
/// Generic base that exposes only the id and floor_index columns for a DbObjectBase of T.
/// </summary>
[Serializable]
[DBTableAttr("table_name")]
public class SceneBaseAttribute<T> : DbObjectBase<T>
{
    /// <summary>
    /// id列
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// 地板
    /// </summary>
    [DBFieldAttr("floor_index")]
    public int floor;

    public SceneBaseAttribute()
    {

    }
}
