/*
 * Resolves a distribution id to its special scenes for the current scene mode. GetListByMainId
 * reads special_scene_group_templete rows that match main_id and GameData.sceneMode.
 * GetSpecialSceneListByMainId then turns each row's sceneType into a SpecialSceneAttribute through
 * a separate lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特殊场景
/// </summary>
[Serializable]
[DBTableAttr("special_scene_group_templete")]
public class SpecialSceneGroupNormalAttr : SpecialSceneGroupAttribute
{
    /// <summary>
    /// 模式
    /// </summary>
    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode;

    public SpecialSceneGroupNormalAttr()
    {

    }
}

public class SpecialSceneGroupNormalAttribute : DbObjectBase<SpecialSceneGroupNormalAttr>
{
    public SpecialSceneGroupNormalAttribute()
    { }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="mainId"></param>
    /// <returns></returns>
    public static List<SpecialSceneGroupNormalAttr> GetListByMainId(int mainId)
    {
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("main_id", DbConstants.SIGN_EQUAL, mainId.ToString()));
        // Unlike the downthrow and infinite group lookups, this one also filters by the global
        // GameData.sceneMode, so the result depends on the mode set at call time.
        fields.Add(new TripleItem("scene_mode", DbConstants.SIGN_EQUAL, GameData.sceneMode.ToString()));
        return GetDataFromDb(fields);
    }

    /// <summary>
    /// 获取特殊场景
    /// </summary>
    /// <param name="mainId"></param>
    /// <returns></returns>
    public static List<SpecialSceneAttribute> GetSpecialSceneListByMainId(int mainId)
    {
        List<SpecialSceneGroupNormalAttr> typeList = GetListByMainId(mainId);
        List<SpecialSceneAttribute> rst = new List<SpecialSceneAttribute>();
        // A null row list gives an empty result. Types with no special_scene_templete row are
        // skipped, so the result can be shorter than the group.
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
