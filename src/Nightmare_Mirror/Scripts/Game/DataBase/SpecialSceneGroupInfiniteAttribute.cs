/*
 * Maps an infinite-mode distribution id to its special scenes. It reads
 * special_scene_group_templete_infinite rows for that main_id and resolves each row's scene type
 * with SpecialSceneAttribute.GetByType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特殊场景
/// </summary>
[Serializable]
[DBTableAttr("special_scene_group_templete_infinite")]
public class SpecialSceneGroupInfinite : SpecialSceneGroupAttribute
{
    public SpecialSceneGroupInfinite()
    { }
}

public class SpecialSceneGroupInfiniteAttribute : DbObjectBase<SpecialSceneGroupInfinite>
{
    public SpecialSceneGroupInfiniteAttribute()
    { }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="mainId"></param>
    /// <returns></returns>
    public static List<SpecialSceneGroupInfinite> GetListByMainId(int mainId)
    {
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("main_id", DbConstants.SIGN_EQUAL, mainId.ToString()));
        // Rows are selected by main_id alone, without the GameData.sceneMode filter that the
        // normal group table uses.
        return GetDataFromDb(fields);
    }

    /// <summary>
    /// 获取特殊场景
    /// </summary>
    /// <param name="mainId"></param>
    /// <returns></returns>
    public static List<SpecialSceneAttribute> GetSpecialSceneListByMainId(int mainId)
    {
        List<SpecialSceneGroupInfinite> typeList = GetListByMainId(mainId);
        List<SpecialSceneAttribute> rst = new List<SpecialSceneAttribute>();
        // The result is never null: no rows give an empty list. A type missing from
        // special_scene_templete is skipped, while the others keep their row order.
        if (typeList != null)
        {
            foreach (SpecialSceneGroupAttribute item in typeList)
            {
                SpecialSceneAttribute attr = SpecialSceneAttribute.GetByType(item.sceneType);
                if (attr != null)
                {
                    rst.Add(attr);
                }
            }
        }
        return rst;
    }
}
