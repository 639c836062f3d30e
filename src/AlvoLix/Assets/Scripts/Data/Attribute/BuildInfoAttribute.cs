/*
 * Keeps one current build record in build_info. UpdateBuildInfo inserts this instance when the
 * table is empty and otherwise overwrites the row with the highest id, which is the row
 * GetBuildInfo reads.
 */
using System.Collections.Generic;

/// <summary>
/// 构建信息
/// </summary>
[DBTableAttr("build_info")]
public class BuildInfoAttribute : DbObjectBase<BuildInfoAttribute>
{
    /// <summary>
    /// ID
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
    /// <summary>
    /// 构建版本
    /// </summary>
    [DBFieldAttr("build_ver")]
    public string buildVer;
    /// <summary>
    /// 构建时间
    /// </summary>
    [DBFieldAttr("build_time")]
    public string buildTime;
    /// <summary>
    /// 构建时间所对应的秒级[USE]
    /// </summary>
    [DBFieldAttr("build_time_sec")]
    public long buildTimeSec;

    /// <summary>
    /// 构建/更新 档信息
    /// </summary>
    public void UpdateBuildInfo()
    {
        if (ReadRecordsCount() == 0)
        {
            InsertDataToDb();
        }
        else
        {
            var obj = GetBuildInfo();
            // Copying the stored id onto this instance points the update at that row; the count
            // check above means GetBuildInfo has a row to find.
            this.id = obj.id;
            UpdateDataToDb();
        }
    }

    /// <summary>
    /// 获取构建信息
    /// </summary>
    /// <returns></returns>
    public static BuildInfoAttribute GetBuildInfo()
    {
        List<BuildInfoAttribute> list = ExecuteQuery("SELECT * FROM " + GetTableName() + " ORDER BY id DESC LIMIT 1");
        // Any result other than exactly one row, including an empty table, gives null.
        if (list != null && list.Count == 1)
        {
            return list[0];
        }

        return null;
    }
}
