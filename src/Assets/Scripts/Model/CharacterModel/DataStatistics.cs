/*
 * Keeps a per-floor DataInfo and a running total for a run. SubTotal folds the floor record into
 * the total by reflecting over DataInfo's public fields, then starts a fresh floor record; Reset
 * replaces both. The merge goes by field type and name, so a field added to DataInfo is merged
 * without any change to SubTotal.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 本局统计: `data` counts the current floor, `total` the floors before it (saved in the run stash).
/// </summary>
public static class DataStatistics
{
    public static DataInfo data = new DataInfo();

    public static DataInfo total = new DataInfo();

    public static void Reset()
    {
        data = new DataInfo();
        total = new DataInfo();
    }

    /// <summary>
    /// 进入新楼层时把本层统计并入总计: counters add up, the per-floor and final values and texts take the latest.
    /// </summary>
    public static void SubTotal()
    {
        foreach (FieldInfo field in typeof(DataInfo).GetFields())
        {
            object val = field.GetValue(data);
            // Int counters are summed, e.g. usedProps 3 in the total plus 2 this floor gives 5.
            // curLvlKilledMonsters and the final... fields are left out of the sum because they
            // are per-floor values.
            if (val is int && field.Name != "curLvlKilledMonsters" && !field.Name.StartsWith("final"))
            {
                field.SetValue(total, (int)field.GetValue(total) + (int)val);
            }
            else if ((val is int && (int)val != 0) || (val is string && (string)val != string.Empty))
            {
                // Those excluded ints, and every string, replace the total only when non-zero or
                // non-empty, so a floor that never set endTime keeps the earlier one.
                field.SetValue(total, val);
            }
        }
        // The list matches neither branch above, so its entries are appended here.
        total.levelInfo.AddRange(data.levelInfo);
        // With a fresh record in place, a second SubTotal right after this one changes nothing.
        data = new DataInfo();
    }
}

[Serializable]
public class DataInfo
{
    public string avatarName = string.Empty;
    public string endTime = string.Empty;
    public string outerIp = string.Empty;
    public int finalFloor;
    public int finalLvl;
    public int curLvlKilledMonsters;
    public int killNormalMonsterCounts;
    public int killEliteMonsterCounts;
    public int killBossMonsterCounts;
    public int killRemoteMonsterCounts;
    public int killNormalMonsterScores;
    public int killEliteMonsterScores;
    public int killBossMonsterScores;
    public int soulScores;
    public int runstoneScores;
    public int trapScores;
    public int auxiliarySores;
    public int extraBonus;
    public int gainedCoins;
    public int usedCoins;
    public int getTokenCoins;
    public int usedTokenCoins;
    public int getSoulPoints;
    public int soulBottleUseCounts;
    public int gameAppearCounts;
    public int shopAppearCounts;
    public int furnaceAppearCounts;
    public int propAppearCounts;
    public int trapCounts;
    public int usedProps;
    public int usedAuxiliaries;
    public int usedRunestone;
    public int mixSucccessCounts;
    public int mixFailCounts;
    public List<LevelInfo> levelInfo = new List<LevelInfo>();
}

[Serializable]
public class LevelInfo
{
    public int levelIndex;
    public int heroLevel;
}
