/*
 * Draws random rare equipment prefixes from this class's own table and swaps each stored name for
 * its GameData.localizationDBMap entry.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 稀有装备前缀名
/// </summary>
[DBTableAttr("rare_equip_prefix_name")]
public class RareEquipPrefixNameAttribute : DbObjectBase<RareEquipPrefixNameAttribute>
{
    /// <summary>
    /// id
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// 名词
    /// </summary>
    [DBFieldAttr("name")]
    public string name = string.Empty;


    public RareEquipPrefixNameAttribute()
    {

    }


    /// <summary>
    /// 随机获取稀有装备前缀
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public static List<RareEquipPrefixNameAttribute> GetRareEquipPrefixName(int count)
    {
        // GetTableName supplies the table, and RANDOM() with LIMIT returns up to count rows in
        // shuffled order. There is no type filter.
        string sqlStr = string.Format("SELECT * FROM {0} ORDER BY RANDOM() LIMIT {1}",
                                                 GetTableName(), count);
        List<RareEquipPrefixNameAttribute> rst = ExecuteQuery(sqlStr);
        if(CommonUtils.IsListValid(rst))
        {
            foreach (var item in rst)
            {
                item.name = GameData.localizationDBMap[item.name];
            }
        }
        // When IsListValid rejects the list, it is returned unchanged, so callers must handle
        // whatever ExecuteQuery gave for no rows.
        return rst;
    }
}
