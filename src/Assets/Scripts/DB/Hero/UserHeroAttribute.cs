/// <summary>
/// 用户拥有的英雄
/// </summary>
[DBTableAttr("user_hero")]
public class UserHeroAttribute : DbObjectBase<UserHeroAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_id")]
    public string userId;

    [DBFieldAttr("hero_id")]
    public int heroId;

    public static bool AddHero(string userId, HeroAttrClone hero)
    {
        // Each call inserts a new row holding only the hero's id from the clone. This method makes
        // no check for an existing row and returns InsertDataToDb's result.
        UserHeroAttribute attr = new UserHeroAttribute();
        attr.userId = userId;
        attr.heroId = hero.id;
        return attr.InsertDataToDb();
    }
}
