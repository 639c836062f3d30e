/*
 * Reads sub_scene_group_templete rows that share a main_id and reduces them to their sub-scene
 * types, which SubSceneAttribute stores in subTypeList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景类型
/// </summary>
[Serializable]
[DBTableAttr("sub_scene_group_templete")]
public class SubSceneGroupAttribute : DbObjectBase<SubSceneGroupAttribute>
{
    /// <summary>
    /// id列
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// main id
    /// </summary>
    [DBFieldAttr("main_id")]
    public int mainId;

    /// <summary>
    /// 类型
    /// </summary>
    [DBFieldAttr("sub_scene_type")]
    public SubSceneType type;

    public SubSceneGroupAttribute()
    {
    }

    /// <summary>
    /// 通过main id获取类型列表
    /// </summary>
    /// <param name="mainId"></param>
    /// <returns></returns>
    public static List<SubSceneType> GetTypeListByMainId(int mainId)
    {
        List<SubSceneGroupAttribute> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        // The mainId passed by SubSceneAttribute is the id of a sub_scene_templete row.
        fields.Add(new TripleItem("main_id", DbConstants.SIGN_EQUAL, mainId.ToString()));
        rst = GetDataFromDb(fields);
        // A null query result gives null, while no matching rows give an empty list. Types keep
        // the order in which the rows came back, and duplicates are kept.
        if (rst != null)
        {
            List<SubSceneType> typeList = new List<SubSceneType>();
            foreach (SubSceneGroupAttribute item in rst)
            {
                typeList.Add(item.type);
            }
            return typeList;
        }
        return null;
    }
}
