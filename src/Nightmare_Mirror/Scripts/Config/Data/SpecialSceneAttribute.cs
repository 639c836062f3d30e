/*
 * Reads special scene settings from special_scene_templete, either all rows keyed by type or a
 * single row by type. Both paths replace a non-empty name with its entry in
 * GameData.localizationDBMap before returning, so callers receive the mapped value rather than the
 * stored key.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特殊场景配置
/// </summary>
[DBTableAttr("special_scene_templete")]
public class SpecialSceneAttribute : DbObjectBase<SpecialSceneAttribute>
{
    /// <summary>
    /// id列
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// 类型
    /// </summary>
    [DBFieldAttr("type")]
    public SpecialSceneType type;

    /// <summary>
    /// 名称
    /// </summary>
    [DBFieldAttr("name")]
    public string name;

    /// <summary>
    /// 最大出现几率 0 - 100
    /// </summary>
    [DBFieldAttr("max_num")]
    public int maxNum;

    /// <summary>
    /// 当为精英时,升级为精英的几率
    /// </summary>
    [DBFieldAttr("elite_rate")]
    public float eliteRate;

    public SpecialSceneAttribute()
    {

    }

    /// <summary>
    /// 获取特殊场景列表
    /// </summary>
    /// <returns></returns>
    public static Dictionary<SpecialSceneType, SpecialSceneAttribute> GetSpecialSceneMap()
    {
        // A null list yields an empty dictionary, not null.
        List<SpecialSceneAttribute> list = GetAllDataFromDb();
        Dictionary<SpecialSceneType, SpecialSceneAttribute> rst = new Dictionary<SpecialSceneType, SpecialSceneAttribute>();
        if (list != null)
        {
            foreach (SpecialSceneAttribute item in list)
            {
                if (item.name != null && item.name.Length > 0)
                {
                    // The name is overwritten in place, so the row object now holds the mapped
                    // text instead of the key.
                    item.name = GameData.localizationDBMap[item.name];
                }
                // Dictionary.Add throws when two rows share a type, so each type may appear only
                // once in the table.
                rst.Add(item.type, item);
            }
        }
        return rst;
    }

    /// <summary>
    /// 获取属性
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static SpecialSceneAttribute GetByType(SpecialSceneType type)
    {
        List<SpecialSceneAttribute> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("type", DbConstants.SIGN_EQUAL, type.ToString()));
        // Only the first row with this type is used; null is returned when no such row exists.
        rst = GetDataFromDb(fields);
        if (rst != null && rst.Count > 0)
        {
            SpecialSceneAttribute item = rst[0];
            if (item.name != null && item.name.Length > 0)
            {
                item.name = GameData.localizationDBMap[item.name];
            }
            return item;
        }
        return null;
    }
}
