/*
 * Stores and reads which prefix affixes a user's equipment carries, one equip_prefix row per affix
 * with its effect value. GetEquipBindPrefixList reads the rows for an equipment id and resolves
 * each one to its prefix_templete data. AddEquipPrefix writes one row per prefix in the list, and
 * DeleteEquipPrefix removes every row for an equipment id. A value saved by AddEquipPrefix comes
 * back through GetEquipBindPrefixList as both minVal and maxVal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using Random = UnityEngine.Random;


// 用于装备词缀的绑定表
// id （唯一属性）
// 词缀id
[DBTableAttr("equip_prefix")]
public class EquipBindPrefixAttribute : DbObjectBase<EquipBindPrefixAttribute>
{
    [DBFieldAttr("id")]
    public int      id;     // 唯一识别符
    [DBFieldAttr("user_equip_id")] 
    public int      userEquipId;     // 装备id

    [DBFieldAttr("prefix_id")]
    public int      prefixId;     // 装备词缀id

    [DBFieldAttr("effect_val")]
    public float    effectVal;

    public EquipBindPrefixAttribute()
    {}

    /// <summary>
    /// Rows whose prefixId is not found are left out, and a null query result gives an empty list.
    /// When doExtraWork is false, affixName and affixDetail keep their raw localization keys.
    /// </summary>
    public static List<EquipPrefixAttribute> GetEquipBindPrefixList(int userEquipId, bool doExtraWork = true)
    {
        List<EquipBindPrefixAttribute> equipBindPrefixArr;
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("user_equip_id", "=", userEquipId.ToString()));
        equipBindPrefixArr = GetDataFromDb(cond, null, false);

        List<EquipPrefixAttribute> prefixList = new List<EquipPrefixAttribute>();
        if (equipBindPrefixArr != null)
        {
            foreach (EquipBindPrefixAttribute equipBindPrefix in equipBindPrefixArr)
            {
                EquipPrefixAttribute prefix = EquipPrefixAttribute.GetDataById(equipBindPrefix.prefixId, false);
                if (prefix != null)
                {
                    if (doExtraWork)
                    {
                        prefix.affixName = GameData.localizationDBMap[prefix.affixName];
                        prefix.affixDetail = GameData.localizationDBMap[prefix.affixDetail];
                    }
                    // The stored value replaces the template's range, so the returned prefix
                    // carries one fixed number; for example, effectVal 12.5 sets both minVal and
                    // maxVal to 12.5.
                    prefix.maxVal = prefix.minVal = equipBindPrefix.effectVal;
                    prefixList.Add(prefix);
                }
            }
        }

        return prefixList;
    }

    /// <summary>
    /// Only maxVal is saved as effect_val, so the value to keep must be in maxVal. The id field is
    /// not set here, and a null prefixList throws.
    /// </summary>
    public static void AddEquipPrefix(int userEquipId, List<EquipPrefixAttribute> prefixList)
    {
        for (int i = 0; i < prefixList.Count; i++)
        {
            EquipPrefixAttribute prefix = prefixList[i];
            EquipBindPrefixAttribute equipBindPrefix = new EquipBindPrefixAttribute
                                                       {
                                                           userEquipId = userEquipId,
                                                           prefixId = prefix.id,
                                                           effectVal = prefix.maxVal
            };
            equipBindPrefix.InsertDataToDb();
        }
    }

    /// <summary>
    /// Reads every row for the equipment and deletes them one at a time through DeleteById; nothing
    /// happens if none are found.
    /// </summary>
    public static void DeleteEquipPrefix(int userEquipId)
    {
        List<EquipBindPrefixAttribute> equipBindPrefixArr;
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("user_equip_id", "=", userEquipId.ToString()));
        equipBindPrefixArr = GetDataFromDb(cond, null, false);

        if (equipBindPrefixArr.IsListValid())
        {
            foreach (EquipBindPrefixAttribute equipBindPrefix in equipBindPrefixArr)
            {
                equipBindPrefix.DeleteById();
            }
        }
    }
}
