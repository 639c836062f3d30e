/*
 * Serializable requirement record for a genius: its id, type and level, plus a star type and the
 * required value.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;
using Random = UnityEngine.Random;

// 9 GENIUS
/// <summary>
/// 天赋数据
/// </summary>
[Serializable]
public class GeniusRequireAttribute : Clonable
{
    public int id;
    public GeniusType type;
    public int level;
    // 星型
    public SceneStarType starType;
    // 需求值
    public int reqVal;

    public GeniusRequireAttribute()
    { }
}
