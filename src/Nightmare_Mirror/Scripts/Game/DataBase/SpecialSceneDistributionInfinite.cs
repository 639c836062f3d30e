/*
 * Infinite-mode version of the special scene distribution. It reads
 * special_scene_distribution_templete_infinite and takes scene lists from the infinite group table
 * by the row's id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特殊场景
/// </summary>
[Serializable]
[DBTableAttr("special_scene_distribution_templete_infinite")]
public class SpecialSceneDistributionInfinite : SpecialSceneDistributionAttribute
{
    public SpecialSceneDistributionInfinite()
    {

    }
}

public class SpecialSceneDistributionInfiniteAttribute : DbObjectBase<SpecialSceneDistributionInfinite>
{
    public SpecialSceneDistributionInfiniteAttribute()
    { }

    /// <summary>
    /// 获取全部id
    /// </summary>
    /// <returns></returns>
    public static List<int> GetAllId()
    {
        // Collects every row's id; an invalid list yields an empty result.
        List<SpecialSceneDistributionInfinite> list = GetAllDataFromDb();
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
        List<SpecialSceneDistributionInfinite> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("min_floor", "<=", index.ToString()));
        // Both bounds are inclusive, so floor 20 matches a row with min_floor 20 and max_floor 30.
        // Only the first match is kept, and null is returned otherwise.
        fields.Add(new TripleItem("max_floor", ">=", index.ToString()));
        rst = GetDataFromDb(fields);
        if (rst != null && rst.Count > 0)
        {
            SpecialSceneDistributionAttribute item = rst[0];
            // The infinite group lookup filters only by main_id, so scene mode plays no part here,
            // unlike the normal distribution.
            item.sceneList = SpecialSceneGroupInfiniteAttribute.GetSpecialSceneListByMainId(item.id);
            return item;
        }
        return null;
    }
}
