/*
 * Maps a user_property row, which holds one user's gold and token coin counts, and looks it up by
 * user id.
 */
using System.Collections.Generic;

/// <summary>
/// 用户资产
/// </summary>
[DBTableAttr("user_property")]
public class UserPropertyAttribute : DbObjectBase<UserPropertyAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_id")]
    public string userId;

    /// <summary>
    /// 金币
    /// </summary>
    [DBFieldAttr("gold_coins")]
    public int goldCoins;

    /// <summary>
    /// 代币
    /// </summary>
    [DBFieldAttr("token_coins")]
    public int tokenCoins;

    public static UserPropertyAttribute GetUserProperty(string userId)
    {
        List<UserPropertyAttribute> list = GetDataFromDb(new List<TripleItem> { new TripleItem("user_id", "=", userId) });
        // Returns the first matching row, or null when the query gives none. Any further rows for
        // the same user are ignored.
        return CommonUtils.IsListValid(list) ? list[0] : null;
    }
}
