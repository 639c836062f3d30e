/*
 * Records which hero each user has active. It is read as the first row matching user_id and
 * written as an update, with an insert when the update reports false.
 */
using System.Collections.Generic;

/// <summary>
/// 用户当前英雄
/// </summary>
[DBTableAttr("user_active_hero")]
public class UserActiveHeroAttribute : DbObjectBase<UserActiveHeroAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_id")]
    public string userId;

    [DBFieldAttr("hero_id")]
    public int heroId;

    public static int GetUserActiveHeroId(string userId)
    {
        List<UserActiveHeroAttribute> list = GetDataFromDb(new List<TripleItem> { new TripleItem("user_id", "=", userId) });
        // A user with no row gets 0.
        return (list != null && list.Count > 0) ? list[0].heroId : default(int);
    }

    public static void UpdateUserActiveHero(string userId, int heroId)
    {
        // When updating hero_id for this user reports false, a new row with the user and hero is
        // inserted instead.
        if (!UpdateDataToDbEx(null, new List<CoupleItem> { new CoupleItem("hero_id", heroId.ToString()) },
            new List<CoupleItem> { new CoupleItem("user_id", userId) }))
        {
            UserActiveHeroAttribute attr = new UserActiveHeroAttribute();
            attr.userId = userId;
            attr.heroId = heroId;
            attr.InsertDataToDb();
        }
    }
}
