/*
 * Builds the path of a named table's XML source under the game's data folder and reports whether
 * that file exists. The affix methods pass fixed table names.
 */
using System.IO;
using UnityEngine;

// 调试 GUI 工具：把策划导出的装备词缀 XML 导入数据库（源 XML 不随游戏发布，缺失时仅提示）
public class Xml2Sqlite
{
    public static void EquipPrefixTempleteWork()
    {
        Import("equip_prefix_templete");
    }

    public static void EquipSuffixTempleteWork()
    {
        Import("equip_suffix_templete");
    }

    public static bool Import(string table)
    {
        // For example, "equip_prefix_templete" gives <dataPath>/XmlData/equip_prefix_templete.xml.
        string path = Path.Combine(Application.dataPath, "XmlData/" + table + ".xml");
        if (!File.Exists(path))
        {
            Debug.Log("Xml2Sqlite: source not found " + path);
            return false;
        }
        Debug.Log("Xml2Sqlite: " + table + " <= " + path);
        return true;
    }
}
