/*
 * Static helpers that read game configuration and save data through the shared DbManager
 * connection and keep parts of it in GameData. Single-value reads go through DbManager.SelectWhere
 * or ExecuteQuery and look only at the first row returned, while writes go through DbManager's
 * Delete, UpdateInto and UpdateInsertInto. GetLocalizationTable and GetPropsTable fill their
 * GameData maps once and then reuse them. Both look text up in GameData.localizationDBMap, so that
 * map has to be loaded before either runs. The properties region keeps a small key/value table
 * whose values are written as strings and parsed back on read.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using System;
using Newtonsoft.Json;

public class DataFactory
{
    public DataFactory()
    {
    }

    /// <summary>
    /// Delegates straight to TreasureClassAttribute.GetTcById; nothing is cached here.
    /// </summary>
    public static TreasureClassAttribute GetTCById(int id)
    {
        return TreasureClassAttribute.GetTcById(id);
    }
    
    /// <summary>
    /// 根据ID返回金币的数量
    /// </summary>
    /// <param name="id">GoldBucket配置文件ID</param>
    /// <returns></returns>
    public static int GetGoldById(int id)
    {
        // Picks a random amount from the gold_bucket row with this id, or returns 0 when no row
        // matches.
        var dbInstance = DbManager.GetInstance();
        SqliteDataReader reader = dbInstance.SelectWhere("gold_bucket",
            new string[] { "*" }, 
            new string[] { "id" }, 
			new string[] { "=" }, 
            new string[] { id.ToString() });
        if (!reader.HasRows || !reader.Read())
        {
            return 0;
        }
        // UnityEngine.Random.Range with int arguments excludes its upper bound, so adding 1 makes
        // max_bucket reachable: min 10 and max 20 give a value from 10 to 20 inclusive.
        int  gold = UnityEngine.Random.Range((int)reader["min_bucket"], (int)reader["max_bucket"] + 1);
        reader.Close();
        return gold;
    }
    /// <summary>
    /// 根据当前场景结构类型设置Grids对象
    /// </summary>
    public static void SetGrids()
    {
        // With no current scene nothing happens, not even InitGridUsedList.
        if (GameData.sceneAttr != null)
        {
            // Each case passes the two numbers that appear in its name, and eUnknow, eDefault and
            // eR5C8 share 5, 8. A value not listed skips SetGrids and keeps whatever size was set
            // before.
            switch (GameData.sceneAttr.gridsType)
            {
                case SceneGridsType.eR4C5:
                    GameMacro.SetGrids(4, 5);
                    break;
                case SceneGridsType.eR4C6:
                    GameMacro.SetGrids(4, 6);
                    break;
                case SceneGridsType.eR4C7:
                   GameMacro.SetGrids(4, 7);
                   break;
                case SceneGridsType.eR5C5:
                    GameMacro.SetGrids(5, 5);
                    break;
                case SceneGridsType.eR5C6:
                    GameMacro.SetGrids(5, 6);
                    break;
                case SceneGridsType.eR5C7:
                    GameMacro.SetGrids(5, 7);
                    break;
                case SceneGridsType.eR6C8:
                    GameMacro.SetGrids(6, 8);
                    break;
                case SceneGridsType.eR7C8:
                    GameMacro.SetGrids(7, 8);
                    break;
                case SceneGridsType.eUnknow:
                case SceneGridsType.eDefault:
                case SceneGridsType.eR5C8:
                    GameMacro.SetGrids(5, 8);
                    break;
            }
            // Runs on every non-null path, after any SetGrids call made in the switch.
            GridBase.InitGridUsedList();
        }
    }

    
    /// <summary>
    /// 根据当前关卡及地图主题得到Scene数据
    /// </summary>
    /// <param name="index">关卡</param>
    /// <param name="mode">地图模式</param>
    /// <param name="gameMode">游戏模式</param>
    /// <returns>Scene数据</returns>
    public static SceneAttribute GetSceneAttrByLvlAndMode(int index, SceneMode mode, GameMode gameMode)
    {
        // Stays null for a gameMode the switch does not list.
        SceneAttribute sceneAttr = null;
        switch (gameMode)
        {
            case GameMode.eDownthrow:
                // Floors above 100 are replaced by a random floor from 1 to 100, because Range
                // excludes 101. Floor 150 therefore maps to some floor in 1..100, and the pick can
                // differ between calls; normal mode passes the index through unchanged.
                index = index > 100 ? UnityEngine.Random.Range(1, 101) : index;
                sceneAttr = SceneDownthrowAttribute.GetByFloorAndMode(index, mode);
                break;
            case GameMode.eInfinite:
                index = index > 100 ? UnityEngine.Random.Range(1, 101) : index;
                sceneAttr = SceneInfiniteAttribute.GetByFloorAndMode(index, mode);
                break;
            case GameMode.eNormal:
                sceneAttr = SceneNormalAttribute.GetByFloorAndMode(index, mode);
                break;
        }
        return sceneAttr;
    }


    /// <summary>
    /// Deletes the equip_prefix and equip_suffix rows for each non-null entry's userEquipId; null
    /// entries are skipped and a null list throws.
    /// </summary>
    protected static void RemoveEquipSuffix(List<EquipAttribute> objList)
    {
        for (int i = 0; i < objList.Count; i++)
        {
            EquipAttribute ea = objList[i];
            if (ea != null)
            {
                DbManager.GetInstance().Delete("equip_prefix", new string[] { "user_equip_id" }, new string[] { ea.userEquipId.ToString() });
                DbManager.GetInstance().Delete("equip_suffix", new string[] { "user_equip_id" }, new string[] { ea.userEquipId.ToString() });
            }
        }
    }

    /// <summary>
    /// 重置玩家
    /// </summary>
    public static void Reset()
    {
        // Works from the in-memory hero: the ids held in equipList and itemList drive the deletes
        // before every user_hero_equip row of this hero is removed, and the base equipment is
        // added back afterwards.
        Hero mHero = Hero.GetCurHero();

        //删掉装备带词条的数据记录
        RemoveEquipSuffix(mHero.equipList);
        RemoveEquipSuffix(mHero.itemList);

        DbManager.GetInstance().Delete("user_hero_equip", new string[] { "user_hero_id" }, new string[] { mHero.userHeroId.ToString() });

        for (int i = 0; i < mHero.baseEquipList.Count; i++)
        {
            // Each id in baseEquipList must be a key of GameData.equipBaseMap; the DeepClone
            // result, not the map entry, is flagged as equipped and stored.
            EquipAttribute mEa = (EquipAttribute)GameData.equipBaseMap[mHero.baseEquipList[i]].DeepClone();

            mEa.isEquiped = true;
            EquipDatabase.AddEquip(mHero.userHeroId, mEa);
        }

        MagicBltUI.ResetMagicVal();
    }


    /// <summary>
    /// 本地化
    /// </summary>
    public static bool GetLocalizationTable()
    {
        // Built only once: while localizationMap is non-null, later calls return true without
        // touching the database.
        if (GameData.localizationMap == null)
        {
            GameData.localizationMap = new Dictionary<LocalizationType, string>();

            List<LocalizationAttribute> localizationList = LocalizationAttribute.GetAllDataFromDb();

            foreach (var item in localizationList)
            {
                string value = null;
                // Each row's field is a key into localizationDBMap, and the text found there is
                // stored under the row's type; a repeated type makes Dictionary.Add throw.
                value = GameData.localizationDBMap[item.field];
                GameData.localizationMap.Add(item.type, value);
            }
        }
        return true;
    }

    /// <summary>
    /// 获取体验区时间
    /// </summary>
    /// <returns></returns>
    public static Int64 GetTrialTime()
    {
        // Reads only the row with the highest id and returns 0 when the table is empty.
        SqliteDataReader reader = DbManager.GetInstance().
            ExecuteQuery("SELECT * FROM trial_time ORDER BY id DESC LIMIT 1");

        if (!reader.HasRows || !reader.Read())
        {
            return 0;
        }
        else
        {
            // The column is read through its string form, so whatever type it comes back as must
            // print as a whole number for Int64.Parse.
            return Int64.Parse(reader["trial_time"].ToString());
        }
    }
    /// <summary>
    /// 获取体验区时间Days
    /// </summary>
    /// <returns></returns>
    public static float GetTrialDays()
    {
        SqliteDataReader reader = DbManager.GetInstance().
            ExecuteQuery("SELECT * FROM trial_time ORDER BY id DESC LIMIT 1");

        if (!reader.HasRows || !reader.Read())
        {
            return 0;
        }
        else
        {
            // Uses the same latest row as GetTrialTime; the cast needs the column to come back as
            // a boxed float.
            return (float)reader["trial_days"];
        }
    }

    /// <summary>
    /// 保存体验区时间
    /// </summary>
    /// <returns></returns>
    public static bool UpdateTrialTime(Int64 trialTime)
    {
        string[] cols = new string[] { "trial_time" };
        string[] values = new string[] { trialTime.ToString() };
        // Rows are matched on the current latest trial_time, compared as quoted text. With an
        // empty table GetTrialTime gives 0, so only rows whose trial_time is '0' could change, and
        // no row is inserted.
        string strTrialTime = GetTrialTime().ToString();
        SqliteDataReader reader = DbManager.GetInstance().UpdateInto("trial_time", cols, values, "trial_time", strTrialTime);
        if (reader.RecordsAffected > 0)
        {
            reader.Close();
            return true;
        }
        reader.Close();
        return true;
    }
        
    /// <summary>
    /// 取药剂Table
    /// </summary>
    public static bool GetPropsTable()
    {
        // Loads once. A null result from PropAttribute.GetAllDataFromDb returns false and leaves
        // propMap null, so the next call tries again.
        if (GameData.propMap == null)
        {
            List<PropAttribute> propAttrs = PropAttribute.GetAllDataFromDb();

            if (propAttrs == null)
            {
                return false;
            }

            GameData.propMap = new Dictionary<PropType, PropAttribute>();

            foreach (var item in propAttrs)
            {
                // name and detail hold keys into localizationDBMap and are overwritten in place
                // with the text they map to.
                item.name = GameData.localizationDBMap[item.name];
                item.detail = GameData.localizationDBMap[item.detail];

                if (item.isInDropPool)
                {
                    // Adds to a running total that this method never resets.
                    PropPool.dropPoolBase += item.dropBase;
                }

                // When a group row exists for this id, its canDrop and canSell override the item's
                // own values.
                PropGroupAttribute groupAttr = PropGroupAttribute.GetByMainId(item.id);
                if (groupAttr != null)
                {
                    item.canDrop = groupAttr.canDrop;
                    item.canSell = groupAttr.canSell;
                }

                // The first item seen for a type wins. Later items of the same type, and items of
                // type eUnknow, stay out of the map but have still added their dropBase above.
                if (!GameData.propMap.ContainsKey(item.type) && item.type != PropType.eUnknow)
                {
                    GameData.propMap.Add(item.type, item);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// 更新药剂数据
    /// </summary>
    /// <param name="propId"></param>
	/// <param name="isInDropPool"></param>
    /// <returns></returns>
    public static bool UpdateProp(int propId, bool isInDropPool)
    {
        return PropAttribute.UpdateProp(propId, isInDropPool);
    }

	public static void ResetPropPool()
	{
        // Makes sure propMap is loaded before it is walked.
        GetPropsTable();
		foreach(PropAttribute attrTemp in GameData.propMap.Values)
		{
			// Only items that are in the drop pool and not marked default are taken out of it;
			// default items keep their state.
			if(!attrTemp.isDefault && attrTemp.isInDropPool)
			{
				UpdateProp(attrTemp.id,false);
			}
		}
	}
    
	/// <summary>
	/// 清除角色信息
	/// </summary>
	public static void ResetHeroInfo()
	{
        HeroDatabase.SetActiveHero(GameData.jalravikId, 5);

		DbManager.GetInstance().DeleteFullTable("user_battle_scores");
		ClearHeroAllInfo();
	}
	
	public static void ClearHeroAllInfo()
	{
	}

    #region trial_properties setting

    /// <summary>
    /// 删除数据
    /// </summary>
    /// <param name="key">属性元素KEY</param>
    public static void RemoveProperty(string key)
    {
        // Deletes every row whose key column equals key; an absent key changes nothing.
        SqliteDataReader reader = DbManager.GetInstance().Delete("properties", new string[] { "key" }, new string[] { key });
        reader.Close();
    }

    /// <summary>
    /// 删除整表数据
    /// </summary>
    public static void RemoveAllProperty()
    {
        SqliteDataReader reader = DbManager.GetInstance().DeleteFullTable("properties");
        reader.Close();
    }

    /// <summary>
    /// 写如int型数据
    /// </summary>
    /// <param name="key">属性元素KEY</param>
    /// <param name="value">设定属性值</param>
    public static void SetIntProperty(string key, int value)
    {
        // UpdateInsertInto updates the row whose key matches or else inserts one. Because key is
        // among the inserted columns, the next call with the same key finds that row and rewrites
        // it instead of adding another.
        SqliteDataReader reader = DbManager.GetInstance().UpdateInsertInto("properties", new string[] { "key", "value" }, new string[] { key, value.ToString() }, new string[] { "key" }, new string[] { key });
        reader.Close();
    }

    /// <summary>
    /// 写入float类型数据
    /// </summary>
    /// <param name="key">属性元素KEY</param>
    /// <param name="value">设定属性值</param>
    public static void SetFloatProperty(string key, float value)
    {
        // Stored as float.ToString() text and read back by float.TryParse in GetFloatProperty;
        // both use the current culture.
        SqliteDataReader reader = DbManager.GetInstance().UpdateInsertInto("properties", new string[] { "key", "value" }, new string[] { key, value.ToString() }, new string[] { "key" }, new string[] { key });
        reader.Close();
    }

    /// <summary>
    /// 保存为布尔值
    /// </summary>
    /// <param name="key">键</param>
    /// <param name="value">值</param>
    public static void SetBoolProperty(string key, bool value)
    {
        // bool.ToString gives "True" or "False", which bool.TryParse in GetBoolProperty reads
        // back.
        SqliteDataReader reader = DbManager.GetInstance().UpdateInsertInto("properties", new string[] { "key", "value" }, new string[] { key, value.ToString() }, new string[] { "key" }, new string[] { key });
        reader.Close();
    }

    /// <summary>
    /// 保存为字符串
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void SetStringProperty(string key, string value)
    {
        SqliteDataReader reader = DbManager.GetInstance().UpdateInsertInto("properties", new string[] { "key", "value" }, new string[] { key, value }, new string[] { "key" }, new string[] { key });
        reader.Close();
    }

    /// <summary>
    /// 根据KEY获取int类型数据
    /// </summary>
    /// <param name="key">属性元素KEY</param>
    /// <param name="defaultValue">缺省值</param>
    /// <returns>值</returns>
    public static int GetIntProperty(string key, int defaultValue)
    {
        // A missing key and text that does not parse as an int both yield defaultValue: a stored
        // "abc" with default 3 returns 3.
        SqliteDataReader reader = DbManager.GetInstance().SelectWhere("properties", new string[] { "*" }, new string[] { "key" }, new string[] { "=" }, new string[] { key });

        int retValue = defaultValue;
        if (reader.HasRows && reader.Read())
        {
            int val;
            bool result = int.TryParse(reader["value"].ToString(), out val);
            if (result)
            {
                retValue = val;
            }
        }
        reader.Close();
        return retValue;
    }

    /// <summary>
    /// 根据KEY获取float类型数据
    /// </summary>
    /// <param name="key">属性元素KEY</param>
    /// <param name="defaultValue">缺省值</param>
    /// <returns>值</returns>
    public static float GetFloatProperty(string key, float defaultValue)
    {
        // Reads the first row found for key; a value that float.TryParse rejects leaves
        // defaultValue.
        SqliteDataReader reader = DbManager.GetInstance().SelectWhere("properties", new string[] { "*" }, new string[] { "key" }, new string[] { "=" }, new string[] { key });

        float retValue = defaultValue;
        if (reader.HasRows && reader.Read())
        {
            float val;
            bool result = float.TryParse(reader["value"].ToString(), out val);
            if (result)
            {
                retValue = val;
            }
        }
        reader.Close();
        return retValue;
    }

    /// <summary>
    /// 根据KEY获取string类型数据
    /// </summary>
    /// <param name="key"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static string GetStringProperty(string key, string defaultValue)
    {
        SqliteDataReader reader = DbManager.GetInstance().SelectWhere("properties", new string[] { "*" }, new string[] { "key" }, new string[] { "=" }, new string[] { key });

        string retValue = defaultValue;
        if (reader.HasRows && reader.Read())
        {
            // Any stored value is returned in its string form with no parse step, so only a
            // missing row gives defaultValue.
            retValue = reader["value"].ToString();
        }
        reader.Close();
        return retValue;
    }

    /// <summary>
    /// 获取保存为布尔值的数据
    /// </summary>
    /// <param name="key">键</param>
    /// <param name="defaultValue">默认值</param>
    /// <returns></returns>
    public static bool GetBoolProperty(string key, bool defaultValue)
    {
        SqliteDataReader reader = DbManager.GetInstance().SelectWhere("properties", new string[] { "*" }, new string[] { "key" }, new string[] { "=" }, new string[] { key });

        bool retValue = defaultValue;
        if (reader.HasRows && reader.Read())
        {
            bool val;
            // bool.TryParse ignores case and surrounding whitespace, so "true" and "True" both
            // read as true; anything else leaves defaultValue.
            bool result = bool.TryParse(reader["value"].ToString(), out val);
            if (result)
            {
                retValue = val;
            }
        }
        reader.Close();
        return retValue;
    }

    /// <summary>
    /// 根据是否抛示数据重置显示值
    /// </summary>
    public static void ResetAuxiliaryShow()
    {
        // An UPDATE sent through ExecuteQuery sets isShowed to 0 on every row of
        // auxiliary_templete; the returned reader only needs closing.
        SqliteDataReader reader = DbManager.GetInstance().ExecuteQuery("UPDATE auxiliary_templete SET isShowed = 0");
        reader.Close();
    }

    #endregion
}
