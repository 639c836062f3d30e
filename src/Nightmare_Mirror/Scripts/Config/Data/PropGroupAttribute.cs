using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 与道具有关的组
/// </summary>
[Serializable]
[DBTableAttr("pr_group_templete")]
public class PropGroupAttribute : DbObjectBase<PropGroupAttribute>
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
    /// 模式
    /// </summary>
    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode;

    /// <summary>
    /// 是否能够掉落
    /// </summary>
    [DBFieldAttr("can_drop")]
    public bool canDrop = true;

    /// <summary>
    /// 是否能够出售
    /// </summary>
    [DBFieldAttr("can_sell")]
    public bool canSell = true;

    public PropGroupAttribute()
    {

    }

    /// <summary>
    /// 通过main id 获取属性
    /// </summary>
    /// <param name="mainId"></param>
    /// <returns></returns>
    public static PropGroupAttribute GetByMainId(int mainId)
    {
        List<PropGroupAttribute> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        // Both filters must match: the row is keyed by main id and by the scene mode currently
        // held in GameData. The same mainId can therefore give a different row, or null, after the
        // mode changes.
        fields.Add(new TripleItem("main_id", DbConstants.SIGN_EQUAL, mainId.ToString()));
        fields.Add(new TripleItem("scene_mode", DbConstants.SIGN_EQUAL, GameData.sceneMode.ToString()));
        rst = GetDataFromDb(fields);
        // Only the first matching row is used. Null when nothing matches.
        if (CommonUtils.IsListValid(rst))
        {
            return rst[0];
        }
        return null;
    }
}
