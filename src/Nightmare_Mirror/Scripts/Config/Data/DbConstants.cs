/// <summary>
/// 数据库常量
/// </summary>
public static class DbConstants
{
    public const string SIGN_EQUAL = "=";

    /// <summary>
    /// The table name string must match the table's actual name.
    /// </summary>
    public const string RARE_EQUIP_NAME_TABLE_NAME = "rare_equip_name";
}
