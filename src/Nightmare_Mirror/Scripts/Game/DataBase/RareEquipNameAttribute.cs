/*
 * Draws random rare equipment nouns of one sub-type and swaps each stored name for its
 * GameData.localizationDBMap entry.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 稀有装备名词
/// </summary>
[DBTableAttr("rare_equip_name")]
public class RareEquipNameAttribute : DbObjectBase<RareEquipNameAttribute>
{
    /// <summary>
    /// id
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// 类型
    /// </summary>
    [DBFieldAttr("type")] 
    public EquipSubType type;

    /// <summary>
    /// 名词
    /// </summary>
    [DBFieldAttr("name")]
    public string name = string.Empty;

    public RareEquipNameAttribute()
    {

    }

    /// <summary>
    /// 随机获取某种类型的稀有装备名词
    /// </summary>
    /// <param name="type"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public static List<RareEquipNameAttribute> GetRareEquipNameByType(EquipSubType type, int count)
    {
        // The SQL filters by the type's enum name, shuffles with RANDOM() and keeps at most count
        // rows. A count larger than the number of matching rows simply returns fewer rows.
        string sqlStr = string.Format("SELECT * FROM {0} WHERE type = '{1}' ORDER BY RANDOM() LIMIT {2}",
                                                 DbConstants.RARE_EQUIP_NAME_TABLE_NAME, type.ToString(), count);
        List<RareEquipNameAttribute> rst = ExecuteQuery(sqlStr);
        if (CommonUtils.IsListValid(rst))
        {
            foreach (var item in rst)
            {
                // Every row's name goes through the map, including empty names; the special scene
                // lookups, by contrast, skip empty names.
                item.name = GameData.localizationDBMap[item.name];
            }
        }
        return rst;
    }
}
