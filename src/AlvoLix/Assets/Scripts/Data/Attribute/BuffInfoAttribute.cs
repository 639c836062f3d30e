/*
 * Loads buff templates from buff_templete, swaps their name and detail keys for localized text,
 * and indexes them by buff state. GetInfoByType reads the GameData.buffAttrInfos map, which has
 * the same shape.
 */
using System.Collections.Generic;

/// <summary>
/// Buff信息
/// </summary>
[DBTableAttr("buff_templete")]
public class BuffInfoAttribute : DbObjectBase<BuffInfoAttribute>
{
    /// <summary>
    /// ID
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
    /// <summary>
    /// 类型
    /// </summary>
    [DBFieldAttr("type")]
    public ActorBuffState type;
    /// <summary>
    /// Buff名称
    /// </summary>
    [DBFieldAttr("name")]
    public string name;
    /// <summary>
    /// Buff详情
    /// </summary>
    [DBFieldAttr("detail")]
    public string detail;
    /// <summary>
    /// 精灵名称
    /// </summary>
    [DBFieldAttr("sprite_name")]
    public string spriteName;
    /// <summary>
    /// 是否显示次数
    /// </summary>
    [DBFieldAttr("show_count")]
    public bool showCount;

    /// <summary>
    /// 填充类型Buff字段
    /// </summary>
    /// <returns></returns>
    public static Dictionary<ActorBuffState, BuffInfoAttribute> GetInfoList()
    {
        List<BuffInfoAttribute> list = GetAllDataFromDb();
        Dictionary<ActorBuffState, BuffInfoAttribute> map = new Dictionary<ActorBuffState, BuffInfoAttribute>();
        if (list != null)
        {
            foreach (BuffInfoAttribute info in list)
            {
                // name and detail hold keys into GameData.localizationDBMap and are overwritten
                // with the looked-up text.
                info.name = GameData.localizationDBMap[info.name];
                info.detail = GameData.localizationDBMap[info.detail];
                // If several rows share a type, the last one read wins. A null row list yields an
                // empty map, not null.
                map[info.type] = info;
            }
        }
        return map;
    }

    public static BuffInfoAttribute GetInfoByType(ActorBuffState type)
    {
        // Returns null when the map is unset or has no entry for type.
        if (GameData.buffAttrInfos != null && GameData.buffAttrInfos.ContainsKey(type))
        {
            return GameData.buffAttrInfos[type];
        }
        return null;
    }
}
