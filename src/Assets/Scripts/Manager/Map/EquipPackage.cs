/*
 * Debug helpers that only log counts: prefix and suffix template rows read from the database, base
 * equipment of rare quality, and the equipment a TC id resolves to for the current scene's monster
 * attributes.
 */
using System.Collections.Generic;
using UnityEngine;

// 调试 GUI 工具：统计装备/词缀数据包，测试当前楼层的 TC 掉落
public class EquipPackage
{
    public static void GeneratePrefixPackage()
    {
        Debug.Log("EquipPackage: prefix templete count " + Count(EquipPrefixTempleteAttribute.GetAllDataFromDb()));
    }

    public static void GenerateSuffixPackage()
    {
        Debug.Log("EquipPackage: suffix templete count " + Count(EquipSuffixTempleteAttribute.GetAllDataFromDb()));
    }

    /// <summary>
    /// A null list counts as empty, so a failed read logs 0.
    /// </summary>
    static int Count<T>(List<T> list)
    {
        return list == null ? 0 : list.Count;
    }

    public static void GenerateUniqueEquipPackage()
    {
        int count = 0;
        foreach (EquipAttribute equip in GameData.equipBaseMap.Values)
        {
            if (equip.quality == EquipQuality.eRare)
            {
                count++;
            }
        }
        Debug.Log("EquipPackage: rare equip count " + count);
    }

    public static void TestTcSearch()
    {
        // Does nothing until a scene monster attribute is set; each equip found is logged next to
        // its TC id.
        if (GameData.sceneMonsterAttr == null)
        {
            return;
        }
        List<EquipAttribute> list = EquipDatabase.GetEquipListByTcId(GameData.sceneMonsterAttr.tcId);
        foreach (EquipAttribute equip in list)
        {
            Debug.Log("TC " + GameData.sceneMonsterAttr.tcId + " => " + equip.id + " " + equip.name);
        }
    }
}
