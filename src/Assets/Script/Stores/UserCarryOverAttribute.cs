/// <summary>
/// 用户继承等级
/// </summary>
[DBTableAttr("user_carry_over")]
public class UserCarryOverAttribute : DbObjectBase<UserCarryOverAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_id")]
    public string userId;

    [DBFieldAttr("type")]
    public CarryOverType type;

    [DBFieldAttr("level")]
    public int level;

    /// <summary>
    /// 写回数据库 (新建数据库里没有这一行时插入)
    /// </summary>
    public void UpdateData()
    {
        // When the update reports false, a new row is inserted instead, so this one call both
        // creates and updates a user's level.
        if (!UpdateDataToDb())
        {
            InsertDataToDb();
        }
    }
}
