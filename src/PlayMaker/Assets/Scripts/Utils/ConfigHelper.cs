/*
 * Splits each line of the named text asset at its first '=' and trims both sides. A later key
 * overrides an earlier one, and a missing asset gives an empty map.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 读取配置: the Resources text asset `name` holds `key=value` lines.
/// </summary>
public static class ConfigHelper
{
    public static Dictionary<string, string> GetConfigMap(string name)
    {
        Dictionary<string, string> map = new Dictionary<string, string>();
        TextAsset asset = Resources.Load(name) as TextAsset;
        if (asset == null)
        {
            return map;
        }
        foreach (string line in Encoding.UTF8.GetString(asset.bytes).Split('\n'))
        {
            int index = line.IndexOf('=');
            // Lines with no '=', or with '=' first, and lines starting with '#' are skipped. For
            // example, " a = b " gives a → b.
            if (index > 0 && !line.StartsWith("#"))
            {
                map[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
            }
        }
        return map;
    }
}
