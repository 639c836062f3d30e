using UnityEngine;

/// <summary>
/// Monster settings for one floor, independent of mode. Carries no DB attributes; each template
/// wrapper's GetByFloor builds one from a table row, so these field names follow
/// SceneMosnterTemplete.
/// </summary>
public class SceneMonsterAttribute : BaseAttribute
{
    /// <summary>
    /// 楼层
    /// </summary>
    public int floor;

    /// <summary>
    /// 伤害值
    /// </summary>
    public int damage;

    /// <summary>
    /// 护甲值
    /// </summary>
    public int armor;

    /// <summary>
    /// 普通怪id
    /// </summary>
    public int tcId;

    /// <summary>
    /// 精英怪id
    /// </summary>
    public int eliteTcId;

    /// <summary>
    /// 最小等级
    /// </summary>
    public int minLvl;

    /// <summary>
    /// 最大等级
    /// </summary>
    public int maxLvl;

    /// <summary>
    /// 最小出现数
    /// </summary>
    public int minAppear;

    /// <summary>
    /// 最大出现数
    /// </summary>
    public int maxAppear;

    /// <summary>
    /// 最小代币数
    /// </summary>
    public int minTokenCoins;

    /// <summary>
    /// 最大代币数
    /// </summary>
    public int maxTokenCoins;

    /// <summary>
    /// rs 基础Id
    /// </summary>
    public int rsId;

    /// <summary>
    /// 精英怪掉落稀有装配
    /// </summary>
    public int eliteRsId;

    /// <summary>
    /// boss掉落的稀有装配
    /// </summary>
    public int bossRsId;

    public SceneMonsterAttribute()
    {

    }
}
