/*
 * Picks the sub-scene settings for a floor from sub_scene_templete by floor range. It then
 * attaches the sub-scene types grouped under that row's id, taken from SubSceneGroupAttribute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 子场景出现的概率
/// </summary>
[Serializable]
[DBTableAttr("sub_scene_templete")]
public class SubSceneAttribute : DbObjectBase<SubSceneAttribute>
{

    /// <summary>
    /// id列
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// 最低楼层
    /// </summary>
    [DBFieldAttr("min_floor")]
    public int minFloor;

    /// <summary>
    /// 最大楼层
    /// </summary>
    [DBFieldAttr("max_floor")]
    public int maxFloor;

    /// <summary>
    /// 主场景类型
    /// </summary>
    [DBFieldAttr("main_type")]
    public SubSceneType mainType;

    /// <summary>
    /// 主场景出现几率
    /// </summary>
    [DBFieldAttr("main_rate")]
    public float mainRate;
    
    /// <summary>
    /// 场景类型列表
    /// </summary>
    public List<SubSceneType> subTypeList;

    public SubSceneAttribute()
    {
    }

    /// <summary>
    /// 通过层数获取SubSceneAttribute
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static SubSceneAttribute GetTypeListByFloor(int index)
    {
        List<SubSceneAttribute> rst = null;
        // In eNormal game mode the floor is matched as given. In any other mode, floors above 20
        // are treated as 20, so floor 35 selects the row whose min_floor <= 20 <= max_floor.
        if (GameData.gameMode == GameMode.eNormal)
        {
            List<TripleItem> fields = new List<TripleItem>();
            // Matches rows whose range includes the floor; for example, index 7 fits a row with
            // min_floor 5 and max_floor 10.
            fields.Add(new TripleItem("min_floor", "<=", index.ToString()));
            fields.Add(new TripleItem("max_floor", ">=", index.ToString()));
            rst = GetDataFromDb(fields);
        }
        else
        {
            if (index <= 20)
            {
                List<TripleItem> fields = new List<TripleItem>();
                fields.Add(new TripleItem("min_floor", "<=", index.ToString()));
                fields.Add(new TripleItem("max_floor", ">=", index.ToString()));
                rst = GetDataFromDb(fields);
            }
            else
            {
                List<TripleItem> fields = new List<TripleItem>();
                fields.Add(new TripleItem("min_floor", "<=", "20"));
                fields.Add(new TripleItem("max_floor", ">=", "20"));
                rst = GetDataFromDb(fields);
            }
        }
        
        // When ranges overlap, only the first returned row is used; null is returned if no row
        // covers the floor.
        if (rst != null && rst.Count > 0)
        {
            SubSceneAttribute item = rst[0];
            // subTypeList is set here from the group table, and it may be null when that query
            // returns null.
            item.subTypeList = SubSceneGroupAttribute.GetTypeListByMainId(item.id);
            return item;
        }
        return null;
    }
}
