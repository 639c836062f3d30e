/*
 * Database row holding one rune-stone count per user, keyed by main type and subtype. The static
 * helpers read a user's rows, find the row for a type pair, and sum counts by main type or over
 * GameData.starList. UpdateData writes a row back and inserts it when the update fails.
 */
using System.Collections.Generic;

/// <summary>
/// 用户符文石库存
/// </summary>
[DBTableAttr("user_stars")]
public class UserStarsAttribute : DbObjectBase<UserStarsAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_id")]
    public string userId;

    [DBFieldAttr("main_type")]
    public SceneStarType mainType;

    [DBFieldAttr("sub_type")]
    public SceneStarSubType subType;

    [DBFieldAttr("star_nums")]
    public int starNums;

    public static List<UserStarsAttribute> GetByUserId(string userId)
    {
        // A null query result becomes an empty list, so callers can iterate without checks.
        List<UserStarsAttribute> list = GetDataFromDb(new List<TripleItem> { new TripleItem("user_id", "=", userId) });
        return list ?? new List<UserStarsAttribute>();
    }

    public static UserStarsAttribute GetStarAttrByType(List<UserStarsAttribute> list, SceneStarType mainType, SceneStarSubType subType)
    {
        if (list != null)
        {
            foreach (UserStarsAttribute attr in list)
            {
                if (attr.mainType == mainType && attr.subType == subType)
                {
                    // The first match wins; later rows with the same type pair are ignored.
                    return attr;
                }
            }
        }
        return null;
    }

    public static int GetStarNumsBySubType(List<UserStarsAttribute> list, SceneStarType mainType, SceneStarSubType subType)
    {
        UserStarsAttribute attr = GetStarAttrByType(list, mainType, subType);
        // A missing pair counts as zero stones.
        return attr != null ? attr.starNums : 0;
    }

    public static int GetStarNumsByMainType(List<UserStarsAttribute> list, SceneStarType mainType)
    {
        int num = 0;
        if (list != null)
        {
            foreach (UserStarsAttribute attr in list)
            {
                if (attr.mainType == mainType)
                {
                    num += attr.starNums;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// 当前拥有的符文石总数
    /// </summary>
    public static int GetAllStarNums()
    {
        // Sums only the three known main types, so rows typed eUnknow are not counted. Example:
        // copper 4, silver 2 and gold 1 give 7.
        return GetStarNumsByMainType(GameData.starList, SceneStarType.eCopper) + GetStarNumsByMainType(GameData.starList, SceneStarType.eSilver)
            + GetStarNumsByMainType(GameData.starList, SceneStarType.eGold);
    }

    /// <summary>
    /// 写回数据库 (新建数据库里没有这一行时插入)
    /// </summary>
    public void UpdateData()
    {
        // A failed update is treated as a missing row and triggers an insert.
        if (!UpdateDataToDb())
        {
            InsertDataToDb();
        }
    }
}
