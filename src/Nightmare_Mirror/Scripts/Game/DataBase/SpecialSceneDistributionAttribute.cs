/*
 * Describes which special scenes can appear on a floor range, read from
 * special_scene_distribution_templete. GetByFloor finds the row covering a floor and fills
 * sceneList through SpecialSceneGroupNormalAttribute, which also filters by GameData.sceneMode.
 * GetAllId lists every row's id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特殊场景
/// </summary>
[Serializable]
[DBTableAttr("special_scene_distribution_templete")]
public class SpecialSceneDistributionAttribute : Clonable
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
    /// 出现几率 0 - 100
    /// </summary>
    [DBFieldAttr("appear_rate")]
    public float appearRate;

    /// <summary>
    /// 场景列表
    /// </summary>
    public List<SpecialSceneAttribute> sceneList;

    public SpecialSceneDistributionAttribute()
    {
    }
}

public class SpecialSceneDistributionNormalAttribute : DbObjectBase<SpecialSceneDistributionAttribute>
{
    public SpecialSceneDistributionNormalAttribute()
    { }

    /// <summary>
    /// 获取全部id
    /// </summary>
    /// <returns></returns>
    public static List<int> GetAllId()
    {
        // An invalid or empty list from the table gives an empty id list rather than null.
        List<SpecialSceneDistributionAttribute> list = GetAllDataFromDb();
        List<int> rst = new List<int>();
        if (CommonUtils.IsListValid(list))
        {
            foreach (var item in list)
            {
                rst.Add(item.id);
            }
        }
        return rst;
    }

    /// <summary>
    /// 通过层数,获取特殊场景
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static SpecialSceneDistributionAttribute GetByFloor(int index)
    {
        List<SpecialSceneDistributionAttribute> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("min_floor", "<=", index.ToString()));
        fields.Add(new TripleItem("max_floor", ">=", index.ToString()));
        // A row matches when min_floor <= index <= max_floor, so floor 12 fits a row covering 10
        // to 15. With overlapping ranges, the first row wins.
        rst = GetDataFromDb(fields);
        if (rst != null && rst.Count > 0)
        {
            SpecialSceneDistributionAttribute item = rst[0];
            // sceneList is rebuilt on each call from the group table, keyed by this row's id, and
            // is never null.
            item.sceneList = SpecialSceneGroupNormalAttribute.GetSpecialSceneListByMainId(item.id);
            return item;
        }
        return null;
    }
}
