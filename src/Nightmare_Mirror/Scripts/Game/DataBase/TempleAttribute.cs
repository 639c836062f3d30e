using System;
using UnityEngine;

/// <summary>
/// 间歇点属性
/// </summary>
[Serializable]
public class TempleAttribute : Clonable
{
    /// <summary>
    /// ID
    /// </summary>
    public int id;

    /// <summary>
    /// 类型
    /// </summary>
    public TempleType type;

    /// <summary>
    /// 回合
    /// </summary>
    public int round;

    /// <summary>
    /// 名称
    /// </summary>
    public string name = "temple";

    /// <summary>
    /// 英文名称
    /// </summary>
    public string nameEn = "temple";

    /// <summary>
    /// 描述
    /// </summary>
    public string detail = "temple";

    /// <summary>
    /// 英文描述
    /// </summary>
    public string detailEn = "temple";

    /// <summary>
    /// 图片的名词
    /// </summary>
    public string spriteName = string.Empty;

    /// <summary>
    /// No DB attributes. Text fields start with fallback text, and spriteName with an empty string,
    /// until assigned.
    /// </summary>
    public TempleAttribute()
    {

    }
}
