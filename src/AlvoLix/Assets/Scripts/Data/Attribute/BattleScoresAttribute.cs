/*
 * Stores battle scores in the user_battle_scores table as a bounded high-score list.
 * UpdateBattleScores inserts while the table has fewer than maximum rows. Otherwise it overwrites
 * the lowest-scoring row if the new score is at least as high. The other static queries read the
 * lowest row, the highest row, or the top rows by score.
 */
using System.Collections.Generic;

/// <summary>
/// 战斗评测信息
/// </summary>
[DBTableAttr("user_battle_scores")]
public class BattleScoresAttribute : DbObjectBase<BattleScoresAttribute>
{
    /// <summary>
    /// id
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
    /// <summary>
    /// 评分
    /// </summary>
    [DBFieldAttr("scores")]
    public int scores;
    /// <summary>
    /// 英雄id
    /// </summary>
    [DBFieldAttr("hero_id")]
    public int heroId;
    /// <summary>
    /// 关卡id
    /// </summary>
    [DBFieldAttr("level")]
    public int level;
    /// <summary>
    /// 游戏模式
    /// </summary>
    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode;
    /// <summary>
    /// 通关模式
    /// </summary>
    [DBFieldAttr("conquer_type")]
    public ConquerType conquerType;

    public BattleScoresAttribute()
    {

    }

    /// <summary>
    /// 更新评分信息
    /// </summary>
    /// <param name="attr"></param>
    /// <param name="maximum"></param>
    /// <returns></returns>
    public static bool UpdateBattleScores(BattleScoresAttribute attr, int maximum = 5)
    {
        // With maximum 5, a table of four rows means insert. With five rows scoring 10 to 50, a
        // new 25 takes over the id of the 10 row, while a new 5 returns false.
        if (DbManager.GetInstance(false).ReadRecordsCount("user_battle_scores") < maximum)
        {
            return attr.InsertDataToDb();
        }
        var obj = GetMinBattleScore();
        if (obj != null && obj.scores <= attr.scores)
        {
            // Taking the lowest row's id lets the following update replace that row instead of
            // adding one. A score equal to the lowest also replaces it.
            attr.id = obj.id;
            return attr.UpdateDataToDb();
        }

        return false;
    }

    /// <summary>
    /// 获取最小的评分信息
    /// </summary>
    /// <returns></returns>
    public static BattleScoresAttribute GetMinBattleScore()
    {
        // Ascending order with LIMIT 1 yields the lowest score. An empty result gives null.
        List<BattleScoresAttribute> list = ExecuteQuery("SELECT * FROM " + GetTableName() + " ORDER BY scores ASC LIMIT 1");
        if (CommonUtils.IsListValid(list))
        {
            return list[0];
        }
        return null;
    }

    /// <summary>
    /// 获取最大评分信息
    /// </summary>
    /// <returns></returns>
    public static BattleScoresAttribute GetMaxBattleScore()
    {
        List<BattleScoresAttribute> list = ExecuteQuery("SELECT * FROM " + GetTableName() + " ORDER BY scores DESC LIMIT 1");
        if (CommonUtils.IsListValid(list))
        {
            return list[0];
        }
        return null;
    }

    /// <summary>
    /// 获取评分信息列表
    /// </summary>
    /// <param name="maximum"></param>
    /// <returns></returns>
    public static List<BattleScoresAttribute> GetBattleScoresList(int maximum = 5)
    {
        // maximum goes straight into the LIMIT clause, and rows come back highest score first.
        return ExecuteQuery("SELECT * FROM " + GetTableName() + " ORDER BY scores DESC LIMIT " + maximum);
    }
}
