using System.Collections.Generic;

/// <summary>
/// 矿币用户属性
/// </summary>
[DBTableAttr("user_token_coins")]
public class JalravikUserAttribute : DbObjectBase<JalravikUserAttribute>
{
    /// <summary>
    /// id
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
    /// <summary>
    /// 用户ID
    /// </summary>
    [DBFieldAttr("jalravik_id")]
    public string jalravikId;
    /// <summary>
    /// 用户邮箱
    /// </summary>
    [DBFieldAttr("user_eamil")]
    public string userEmail;
    /// <summary>
    /// 用户昵称
    /// </summary>
    [DBFieldAttr("user_nick")]
    public string userNick;
    /// <summary>
    /// 生日
    /// </summary>
    [DBFieldAttr("user_birth")]
    public string userBirth;
    /// <summary>
    /// 地址
    /// </summary>
    [DBFieldAttr("user_address")]
    public string userAddress;
    /// <summary>
    /// 电话号码
    /// </summary>
    [DBFieldAttr("user_phone")]
    public string userPhone;
    /// <summary>
    /// 性别
    /// </summary>
    [DBFieldAttr("user_gender")]
    public string userGender;
    /// <summary>
    /// 密码
    /// </summary>
    [DBFieldAttr("user_pwd")]
    public string userPwd;

    /// <summary>
    /// 用户登陆
    /// </summary>
    /// <param name="id"></param>
    /// <param name="pwd"></param>
    /// <returns></returns>
    public static bool Login(string id, string pwd)
    {
        List<JalravikUserAttribute> list;
        // Both conditions go into one lookup, so a row must match the id and the password
        // together.
        List<TripleItem> trip = new List<TripleItem>()
        {
            new TripleItem("jalravik_id", "=", id),
            new TripleItem("user_pwd", "=", pwd)
        };

        list = GetDataFromDb(trip);

        // Only exactly one matching row counts as a login. No match, or the same id and password
        // stored twice, returns false.
        if (list != null && list.Count == 1)
        {
            return true;
        }

        return false;
    }
}
