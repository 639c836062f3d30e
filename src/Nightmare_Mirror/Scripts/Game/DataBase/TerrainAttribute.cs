using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 地形属性
/// </summary>
[DBTableAttr("terrain_templete")]
public class TerrainAttribute : DbObjectBase<TerrainAttribute>
{
    /// <summary>
    /// ID
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// 类型
    /// </summary>
    [DBFieldAttr("type")]
    public TerrainType type;

    /// <summary>
    /// 名词
    /// </summary>
    [DBFieldAttr("name")]
    public string name;

    /// <summary>
    /// 描述
    /// </summary>
    [DBFieldAttr("detail")]
    public string detail;

    /// <summary>
    /// 作用值
    /// </summary>
    [DBFieldAttr("effect_val")] 
    public float effectVal;

    /// <summary>
    /// 出现数
    /// </summary>
    [DBFieldAttr("appear_nums")]
    public int appearNums;

    public TerrainAttribute()
    {   
    }

    /// <summary>
    /// 获取地形字典
    /// </summary>
    /// <returns></returns>
    public static Dictionary<TerrainType, TerrainAttribute> GetTerrainMap()
    {
        List<TerrainAttribute> list = GetAllDataFromDb();
        Dictionary<TerrainType, TerrainAttribute> rst = new Dictionary<TerrainType, TerrainAttribute>();
        if (list != null)
        {
            foreach (TerrainAttribute item in list)
            {
                // Dictionary.Add throws ArgumentException on a repeated type, so each terrain type
                // must appear once. A null table result gives an empty map. Names are not
                // localized here.
                rst.Add(item.type, item);
            }
        }
        return rst;
    }
}
