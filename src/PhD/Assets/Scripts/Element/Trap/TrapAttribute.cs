/*
 * GetTrapMap loads every trap template row, replaces its name and detail with localized text, and
 * returns the rows keyed by trap type.
 */
using System.Collections.Generic;

/// <summary>
/// 陷阱属性
/// </summary>
[DBTableAttr("trap_templete")]
public class TrapAttribute : DbObjectBase<TrapAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("type")]
    public TrapType type;

    [DBFieldAttr("name")]
    public string name;

    [DBFieldAttr("detail")]
    public string detail;

    /// <summary>
    /// 出现数
    /// </summary>
    [DBFieldAttr("appear_nums")]
    public int appearNums;

    /// <summary>
    /// 获取陷阱字典
    /// </summary>
    public static Dictionary<TrapType, TrapAttribute> GetTrapMap()
    {
        List<TrapAttribute> list = GetAllDataFromDb();
        Dictionary<TrapType, TrapAttribute> rst = new Dictionary<TrapType, TrapAttribute>();
        if (list != null)
        {
            foreach (TrapAttribute item in list)
            {
                // The name and detail columns hold localization keys; here each row's keys are
                // swapped for the text in localizationDBMap.
                item.name = GameData.localizationDBMap[item.name];
                item.detail = GameData.localizationDBMap[item.detail];
                // Add throws on a second row with the same type, so each type must appear only
                // once in the table.
                rst.Add(item.type, item);
            }
        }
        return rst;
    }
}
