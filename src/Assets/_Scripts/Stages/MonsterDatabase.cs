/*
 * Wraps monster data lookups. The map and table getters fill GameData fields lazily on the first
 * call and always return true, while other methods forward to template classes or run SQLite
 * queries through DbManager for experience values and the monster book. GetEliteAffixByRandom
 * combines the current mode's affix pool with exclusion rules and draws a random subset. Each
 * direct query closes its reader on every return path.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;


public class MonsterDatabase
{
    public static bool GetMonsterBaseMap()
    {
        // Loaded only once; later calls reuse the cached map.
        if (GameData.monsterBaseMap == null) {
            GameData.monsterBaseMap = MonsterAttrClone.GetMonsterMap();
        }

        return true;
    }

    public static MonsterAttrClone GetMonsterById(int id, bool isCorrected)
    {
        return MonsterAttrClone.GetMonsterById(id, isCorrected);
    }

    public static bool GetEliteMonsterBaseTable()
    {
        if (GameData.eliteMonsterBaseMap == null) {
            GameData.eliteMonsterBaseMap = new Dictionary<int, MonsterAttrClone>();
            // Dictionary.Add throws on a repeated key, so each elite id must be unique in the
            // source list.
            foreach (MonsterAttrClone attr in EliteMonsterAttrClone.GetEliteMonsterList(true)) {
                GameData.eliteMonsterBaseMap.Add(attr.id, attr);
            }

        }

        return true;
    }

    public static List<MonsterAttrClone> GetEliteMonstersByFloor(int index)
    {
        return EliteMonsterAttrClone.GetEliteMonsterListByFloor(index);
    }

    public static bool GetBossMonsterBaseTable()
    {
        if (GameData.bossMonsterBaseMap == null) {
            // Boss entries are keyed by id in the same way, so a repeated id would throw.
            GameData.bossMonsterBaseMap = new Dictionary<int, BossMonsterAttrClone>();
            foreach (BossMonsterAttrClone attr in BossMonsterAttrClone.GetAllDataFromDb(false)) {
                GameData.bossMonsterBaseMap.Add(attr.id, attr);
            }
        }

        return true;
    }

    public static List<MonsterAttrClone> GetSubMonsterByType(MonsterType type)
    {
        return MonsterAttrClone.GetAllMonsterListByType(type);
    }

    public static List<BossMonsterAttrClone> GetBossMonstersByFloor(int index)
    {
        return BossMonsterAttrClone.GetMonsterListByFloor(index);
    }

    public static bool GetMonsterAffixMap()
    {
        if (GameData.monsterAffixMap == null) {
            GameData.monsterAffixMap = MonsterAffixTemplete.GetAffixMap();
        }

        return true;
    }

    public static int GetMonsterGiveExpByLevel(int level) {
        string query = string.Format("SELECT * FROM monster_exp_templete WHERE level = {0}", level);
        SqliteDataReader reader = DbManager.GetInstance(false).ExecuteQuery(query);

        // A level with no matching row yields 0 experience.
        if (!reader.HasRows) {
            reader.Close();
            return 0;
        }

        if (!reader.Read()) {
            reader.Close();
            return 0;
        }

        // The column value is unboxed directly to int.
        int exp = (int)reader["give_exp"];

        reader.Close();

        return exp;
    }

    public static SceneMonsterAttribute GetSceneMonsterAttrByLvel(int level, GameMode gameMode)
    {
        SceneMonsterAttribute attr = null;
        switch (gameMode) {
        case GameMode.eDownthrow:
            // Downthrow and Infinite floors are capped at 99, so 150 becomes 99; Normal passes the
            // floor through unchanged. A mode not listed returns null.
            level = level > 99 ? 99 : level;
            attr = SceneMosnterDownthrowTemplete.GetByFloor(level);
            break;
        case GameMode.eInfinite:
            level = level > 99 ? 99 : level;
            attr = SceneMosnterInfiniteTemplete.GetByFloor(level);
            break;
        case GameMode.eNormal:
            attr = SceneMosnterNormalTemplete.GetByFloor(level);
            break;
        }

        return attr;
    }

    public static List<MonsterAffixAttribute> GetEliteAffixByRandom(MonsterAttrClone monster, int count = 1)
    {
        List<MonsterAffixAttribute> attrs = null;

        switch (GameData.gameMode) {
        case GameMode.eNormal:
            attrs = MonsterEliteAffixDistributionNormalAttribute.GetByFloor(GameData.GetCurrentLevel());
            break;
        case GameMode.eInfinite:
            attrs = MonsterEliteAffixDistributionInfiniteAttribute.GetByFloor(GameData.GetCurrentLevel());
            break;
        case GameMode.eDownthrow:
            attrs = MonsterEliteAffixDistributionDownthrowAttribute.GetByFloor(GameData.GetCurrentLevel());
            break;
        }

        List<int> pid = new List<int>();
        // The monster's own affix ids are gathered to look up which affixes they exclude.
        if (monster.affixList != null) {
            foreach (MonsterAffixAttribute attr in monster.affixList) {
                pid.Add(attr.id);
            }
        }

        // A null result is treated as an empty exclusion list.
        List<int> excludes = MonsterEliteAffixExcludeAttribute.GetExcludeListByMonsterId(pid);

        if (excludes == null) {
            excludes = new List<int>();
        }

        // Remote-range monsters also exclude affix id 1; the IndexOf check keeps it from being
        // added twice.
        if (monster.rangeMode == AttackRange.eRemote && excludes.IndexOf(1) == -1) {
            excludes.Add(1);
        }

        List<MonsterAffixAttribute> finalList = new List<MonsterAffixAttribute>();
        foreach (MonsterAffixAttribute attr in attrs) {
            if (excludes.IndexOf(attr.id) == -1) {
                finalList.Add(attr);
            }
        }

        // When count or fewer affixes remain, the whole filtered pool is returned, so the result
        // may be smaller than count. Otherwise count distinct affixes are drawn without
        // replacement: with 5 eligible and count 2, two different affixes come back, and with 2
        // eligible and count 3, both are returned.
        if (finalList.Count <= count) {
            return finalList;
        }
        else {
            List<MonsterAffixAttribute> results = new List<MonsterAffixAttribute>();
            for (int i = count; i > 0; i--) {
                int index = UnityEngine.Random.Range(0, finalList.Count);
                results.Add(finalList[index]);
                finalList.RemoveAt(index);
            }

            return results;
        }
    }

    public static List<int> GetMonsterBookList()
    {
        List<int> monsters = new List<int>();

        // Reads every row and collects monster ids in the order the reader returns them; an empty
        // table gives an empty list.
        string query = string.Format("SELECT * FROM monster_book ");
        SqliteDataReader reader = DbManager.GetInstance(false).ExecuteQuery(query);

        if (!reader.HasRows) {
            reader.Close();
            return monsters;
        }

        while (reader.Read()) {
            int monsterId = (int)reader["monster_id"];
            monsters.Add(monsterId);
        }

        reader.Close();

        return monsters;
    }

    public static bool CheckInMonsterBook(int id)
    {
        string query = string.Format("SELECT * FROM monster_book WHERE monster_id = {0}", id);
        SqliteDataReader reader = DbManager.GetInstance(false).ExecuteQuery(query);

        // Only the existence of a matching row matters; its contents are not read.
        if (!reader.HasRows) {
            reader.Close();
            return false;
        }

        reader.Close();

        return true;
    }

    public static bool AddToMonsterBook(int id)
    {
        string[] columns = new string[] { "monster_id"};
        string[] values = new string[] { id.ToString() };
        SqliteDataReader reader = DbManager.GetInstance(false).InsertIntoSpecific("monster_book", columns, values);

        // Returns false when the insert reported no affected rows.
        if (reader.RecordsAffected == 0) {
            reader.Close();
            return false;
        }

        reader.Close();

        return true;
    }

    public static void ResetMonsterBook()
    {
        // Removes every row from monster_book and closes the returned reader.
        SqliteDataReader reader = DbManager.GetInstance(false).DeleteFullTable("monster_book");
        reader.Close();
    }
}
