/*
 * Stores and reads which suffix affixes a user's equipment carries, one equip_suffix row per affix
 * with its effect value. GetEquipBindSuffixList resolves each row to its suffix_templete data.
 * AddEquipSuffix writes one row per suffix, and DeleteEquipSuffix removes every row for an
 * equipment id. A value saved by AddEquipSuffix comes back as both minVal and maxVal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using Random = UnityEngine.Random;


// 用于装备词缀的绑定表
// id （唯一属性）
// 词缀id
[DBTableAttr("equip_suffix")]
public class EquipBindSuffixAttribute : DbObjectBase<EquipBindSuffixAttribute>
{
    [DBFieldAttr("id")]
    public int      id;     // 唯一识别符
    [DBFieldAttr("user_equip_id")] 
    public int      userEquipId;     // 装备id

    [DBFieldAttr("suffix_id")]
    public int      suffixId;     // 装备词缀id

    [DBFieldAttr("effect_val")]
    public float    effectVal;

    public EquipBindSuffixAttribute()
    {}

    /// <summary>
    /// Rows whose suffixId is not found are left out, and a null query result gives an empty list.
    /// When doExtraWork is false, the raw localization keys stay in affixName and affixDetail.
    /// </summary>
    public static List<EquipSuffixAttribute> GetEquipBindSuffixList(int userEquipId, bool doExtraWork = true)
    {
        List<EquipBindSuffixAttribute> equipBindSuffixArr;
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("user_equip_id", "=", userEquipId.ToString()));
        equipBindSuffixArr = GetDataFromDb(cond, null, false);

        List<EquipSuffixAttribute> suffixList = new List<EquipSuffixAttribute>();
        if (equipBindSuffixArr != null)
        {
            foreach (EquipBindSuffixAttribute equipBindSuffix in equipBindSuffixArr)
            {
                EquipSuffixAttribute suffix = EquipSuffixAttribute.GetDataById(equipBindSuffix.suffixId, false);
                if (suffix != null)
                {
                    if (doExtraWork)
                    {
                        suffix.affixName = GameData.localizationDBMap[suffix.affixName];
                        suffix.affixDetail = GameData.localizationDBMap[suffix.affixDetail];
                    }
                    // The stored value replaces the template's range; for example, effectVal 8
                    // makes both minVal and maxVal 8.
                    suffix.maxVal = suffix.minVal = equipBindSuffix.effectVal;
                    suffixList.Add(suffix);
                }
            }
        }

        return suffixList;
    }
    /// <summary>
    /// Only maxVal is saved as effect_val, so the value to keep must be in maxVal. The id field is
    /// left unset, and a null suffixList throws.
    /// </summary>
    public static void AddEquipSuffix(int userEquipId, List<EquipSuffixAttribute> suffixList)
    {
        for (int i = 0; i < suffixList.Count; i++)
        {
            EquipSuffixAttribute suffix = suffixList[ i ];
            EquipBindSuffixAttribute equipBindSuffix = new EquipBindSuffixAttribute
            {
                userEquipId = userEquipId,
                suffixId = suffix.id,
                effectVal = suffix.maxVal
            };
            equipBindSuffix.InsertDataToDb();
        }
    }
    /// <summary>
    /// Deletes each row for the equipment one at a time through DeleteById; nothing happens when
    /// none are found.
    /// </summary>
    public static void DeleteEquipSuffix(int userEquipId)
    {
        List<EquipBindSuffixAttribute> equipBindSuffixArr;
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("user_equip_id", "=", userEquipId.ToString()));
        equipBindSuffixArr = GetDataFromDb(cond, null, false);

        if (equipBindSuffixArr.IsListValid())
        {
            foreach (EquipBindSuffixAttribute equipBindSuffix in equipBindSuffixArr)
            {
                equipBindSuffix.DeleteById();
            }
        }
    }

}
