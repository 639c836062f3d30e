using System.Collections.Generic;

/// <summary>
/// 继承组属性
/// </summary>
[DBTableAttr("carry_over_group_templete")]
public class CarryOverGroupAttribute : DbObjectBase<CarryOverGroupAttribute>
{
    /// <summary>
    /// ID
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
    /// <summary>
    /// 主ID
    /// </summary>
    [DBFieldAttr("main_id")]
    public int mainId;
    /// <summary>
    /// 等级
    /// </summary>
    [DBFieldAttr("level")]
    public int level;
    /// <summary>
    /// 花费 --- 现升级所需花费的继承点数
    /// </summary>
    [DBFieldAttr("cost")]
    public int cost;
    /// <summary>
    /// 影响
    /// </summary>
    [DBFieldAttr("effect_val")]
    public float effectVal;
    /// <summary>
    /// 是否解锁
    /// </summary>
    [DBFieldAttr("is_unlock")]
    public bool isUnlock;

    /// <summary>
    /// 根据主ID，获取继承组列表
    /// </summary>
    /// <param name="mainId"></param>
    /// <returns></returns>
    public static List<CarryOverGroupAttribute> GetGroupListByMainId(int mainId)
    {
        // Sorted by level ascending, which CarryOverAttribute.Unlock relies on when it indexes
        // groups by curLevel.
        return ExecuteQuery("SELECT * FROM " + GetTableName() + " WHERE main_id='" + mainId + "' ORDER BY level ASC");
    }

    /// <summary>
    /// 重置继承表为未解锁状态
    /// </summary>
    public static void Reset()
    {
        // Writes is_unlock = 0 row by row. CarryOverAttribute objects already in memory keep their
        // curLevel and group states.
        List<CarryOverGroupAttribute> list = GetAllDataFromDb();
        if (CommonUtils.IsListValid(list))
        {
            foreach (CarryOverGroupAttribute attr in list)
            {
                attr.Change2Unlock(false);
            }
        }
    }

    /// <summary>
    /// 切换解锁状态
    /// </summary>
    /// <param name="state"></param>
    public void Change2Unlock(bool state)
    {
        isUnlock = state;
        List<CoupleItem> coup = new List<CoupleItem>();
        // Only the is_unlock column is written, as "1" or "0". The field is set first so memory
        // and the row agree.
        coup.Add(new CoupleItem("is_unlock", System.Convert.ToInt32(isUnlock).ToString()));
		//更新继承组状态为解锁
        UpdateDataToDb(coup);
    }
}
