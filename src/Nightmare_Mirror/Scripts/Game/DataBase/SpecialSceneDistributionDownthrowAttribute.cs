/*
 * Downthrow version of the special scene distribution. Rows come from
 * special_scene_distribution_templete_downthrow, and their scene lists come from the downthrow
 * group table, which filters by main_id only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 下落模式的特殊场景
/// </summary>
[Serializable]
[DBTableAttr("special_scene_distribution_templete_downthrow")]
public class SpecialSceneDistributionDownthrow : SpecialSceneDistributionAttribute
{
    public SpecialSceneDistributionDownthrow()
    {

    }
}

public class SpecialSceneDistributionDownthrowAttribute : DbObjectBase<SpecialSceneDistributionDownthrow>
{
    public SpecialSceneDistributionDownthrowAttribute()
    { }

    /// <summary>
    /// 获取全部id
    /// </summary>
    /// <returns></returns>
    public static List<int> GetAllId()
    {
        // Returns the ids of all downthrow distribution rows, or an empty list when there are
        // none.
        List<SpecialSceneDistributionDownthrow> list = GetAllDataFromDb();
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
        List<SpecialSceneDistributionDownthrow> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("min_floor", "<=", index.ToString()));
        fields.Add(new TripleItem("max_floor", ">=", index.ToString()));
        // The floor must lie within min_floor and max_floor, both inclusive. The first matching
        // row is used, and null is returned when none matches.
        rst = GetDataFromDb(fields);
        if (rst != null && rst.Count > 0)
        {
            SpecialSceneDistributionAttribute item = rst[0];
            // sceneList comes from SpecialSceneGroupDownthrowAttribute using this row's id. It is
            // an empty list, not null, when no group rows match.
            item.sceneList = SpecialSceneGroupDownthrowAttribute.GetSpecialSceneListByMainId(item.id);
            return item;
        }
        return null;
    }
}
