/*
 * Maps the user_play_info row that stores a user's current dungeon floor and arena level. It reads
 * that row by user id and writes either value back through one shared update keyed on user_id.
 */
using System.Collections.Generic;

/// <summary>
/// 用户进度: current dungeon floor and arena level
/// </summary>
[DBTableAttr("user_play_info")]
public class UserPlayInfoAttribute : DbObjectBase<UserPlayInfoAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_id")]
    public string userId;

    [DBFieldAttr("cur_lvl")]
    public int curLvl;

    [DBFieldAttr("cur_arena_lvl")]
    public int curArenaLvl;

    public static UserPlayInfoAttribute GetUserPlayInfoByUserId(string userId)
    {
        List<UserPlayInfoAttribute> list = GetDataFromDb(new List<TripleItem> { new TripleItem("user_id", "=", userId) });
        // Takes the first row with no check on the list, so a row for this user must already
        // exist.
        return list[0];
    }

    public static bool UpdateCurrentLvl(string userId, int lvl)
    {
        return UpdateByUser(userId, "cur_lvl", lvl);
    }

    public static bool UpdateCurrentArenaLvl(string userId, int lvl)
    {
        return UpdateByUser(userId, "cur_arena_lvl", lvl);
    }

    protected static bool UpdateByUser(string userId, string field, int val)
    {
        // Only the named column changes, in rows whose user_id matches, and the int is written as
        // its string, so 12 becomes "12". No row is inserted here, and the bool comes straight
        // from UpdateDataToDbEx.
        return UpdateDataToDbEx(null, new List<CoupleItem> { new CoupleItem(field, val.ToString()) },
            new List<CoupleItem> { new CoupleItem("user_id", userId) });
    }
}
