/*
 * Builds carry-over entries from carry_over_templete in unlock order. Each entry gets its level
 * groups from CarryOverGroupAttribute and a curLevel derived from which groups are already
 * unlocked. GetCompleteList and GetUncompleteList split such a list on IsComplete, loading it from
 * the database when none is passed. Unlock stores the next group as unlocked, passes its effect to
 * CarryOverFactory, and advances curLevel.
 */
using System.Collections.Generic;

/// <summary>
/// 继承属性
/// </summary>
[DBTableAttr("carry_over_templete")]
public class CarryOverAttribute : DbObjectBase<CarryOverAttribute>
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
    public CarryOverType type;
    /// <summary>
    /// 继承名称
    /// </summary>
    [DBFieldAttr("name")]
    public string name;
    /// <summary>
    /// 继承描述
    /// </summary>
    [DBFieldAttr("detail")]
    public string detail;
    /// <summary>
    /// 解锁顺序
    /// </summary>
    [DBFieldAttr("unlock_order")]
    public int unlockOrder;

    /// <summary>
    /// 继承组列表
    /// </summary>
    public List<CarryOverGroupAttribute> groupList;
    /// <summary>
    /// 当前等级
    /// </summary>
    public int curLevel;
    
    /// <summary>
    /// 获取继承列表
    /// </summary>
    /// <returns></returns>
    public static List<CarryOverAttribute> GetCarryOverList()
    {
        List<CarryOverAttribute> list = ExecuteQuery("SELECT * FROM " + GetTableName() + " ORDER BY unlock_order ASC");
        if (CommonUtils.IsListValid(list))
        {
            foreach(CarryOverAttribute attr in list)
            {
                //获取本地化语言
                attr.name = GameData.localizationDBMap[attr.name];
                attr.detail = GameData.localizationDBMap[attr.detail];
				//抽取及初始化继承组列表
                attr.groupList = CarryOverGroupAttribute.GetGroupListByMainId(attr.id);
                // Must run after groupList is assigned, since curLevel is derived from the loaded
                // groups.
                attr.CheckUnlockLvl();
            }
        }

        return list;
    }

    /// <summary>
    /// 获取已经完成的列表
    /// </summary>
    /// <param name="list">可选，可以为空</param>
    /// <returns></returns>
    public static List<CarryOverAttribute> GetCompleteList(List<CarryOverAttribute> list = null)
    {
        return GetList(list, true);
    }

    /// <summary>
    /// 获取未完成的列表
    /// </summary>
    /// <param name="list">可选，可以为空</param>
    /// <returns></returns>
    public static List<CarryOverAttribute> GetUncompleteList(List<CarryOverAttribute> list = null)
    {
        return GetList(list, false);
    }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="list"></param>
    /// <param name="isComplete"></param>
    /// <returns></returns>
    protected static List<CarryOverAttribute> GetList(List<CarryOverAttribute> list, bool isComplete = true)
    {
        // A null or empty list argument is replaced by a fresh load, so passing an empty list
        // still queries the database.
        if (!CommonUtils.IsListValid(list))
        {
            list = GetCarryOverList();
        }

        List<CarryOverAttribute> retList = new List<CarryOverAttribute>();
        for(int i = 0; i < list.Count; i++)
        {
            var attr = list[i];
            if(attr.IsComplete() == isComplete)
            {
                retList.Add(attr);
            }
        }

        return retList;
    }

    /// <summary>
    /// 是否已完成
    /// </summary>
    /// <returns></returns>
    public bool IsComplete()
    {
        // An entry with no groups never counts as complete, so it always goes to the uncomplete
        // list.
        if (!CommonUtils.IsListValid(groupList))
        {
            return false;
        }

        foreach (var attr in groupList)
        {
            if (!attr.isUnlock)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 解锁
    /// </summary>
    public void Unlock()
    {
        // groupList is sorted by level. With levels 1, 2 and 3 and the first two unlocked,
        // curLevel 2 picks the level-3 group. curLevel must be below groupList.Count, or the list
        // indexer throws.
        var attr = groupList[curLevel];
        attr.Change2Unlock(true);
		//继承工厂更新改继承属性
        CarryOverFactory.UpdateCarryOver(type, attr.effectVal);

        // Advancing after the store and factory updates makes the next call target the following
        // group.
        curLevel++;
    }

    /// <summary>
    /// 校正解锁等级
    /// </summary>
    protected void CheckUnlockLvl()
    {
        if (!CommonUtils.IsListValid(groupList))
        {
            return;
        }

        foreach (CarryOverGroupAttribute attr in groupList)
        {
            // Keeps the highest unlocked level. If none is unlocked, curLevel keeps its current
            // value, which is 0 for a fresh load.
            if (attr.isUnlock && attr.level > curLevel)
            {
                curLevel = attr.level;
            }
        }
    }
}
