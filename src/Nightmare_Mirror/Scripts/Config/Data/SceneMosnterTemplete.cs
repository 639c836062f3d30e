using UnityEngine;

/// <summary>
/// Row of monster_scene_templete, matched by scene_floor. SceneMosnterDownthrow and
/// SceneMosnterInfinite inherit every column here and swap only the table. Field names mirror
/// SceneMonsterAttribute, the type the GetByFloor methods return.
/// </summary>
[DBTableAttr("monster_scene_templete")]
public class SceneMosnterTemplete : Clonable
{
    /// <summary>
    /// id列
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
	
	/// <summary>
    /// 地板
    /// </summary>
    [DBFieldAttr("scene_floor")]
    public int floor;

    /// <summary>
    /// 怪物体力
    /// </summary>
    [DBFieldAttr("hp")]
    public int hp;

    /// <summary>
    /// 伤害值
    /// </summary>
    [DBFieldAttr("damage")]
    public int damage;

    /// <summary>
    /// 护甲
    /// </summary>
    [DBFieldAttr("armor")]
    public int armor;

    /// <summary>
    /// 普通怪物ID
    /// </summary>
    [DBFieldAttr("tc_id")]
    public int tcId;

    /// <summary>
    /// 精英怪物ID
    /// </summary>
    [DBFieldAttr("elite_tc_id")]
    public int eliteTcId;

    /// <summary>
    /// 最小等级
    /// </summary>
    [DBFieldAttr("lvl_min")]
    public int minLvl;

    /// <summary>
    /// 最大等级
    /// </summary>
    [DBFieldAttr("lvl_max")]
    public int maxLvl;

    /// <summary>
    /// 最小出现数
    /// </summary>
    [DBFieldAttr("appear_min")]
    public int minAppear;

    /// <summary>
    /// 最大出现数
    /// </summary>
    [DBFieldAttr("appear_max")]
    public int maxAppear;

    /// <summary>
    /// rs 基础Id
    /// </summary>
    [DBFieldAttr("rs_id")]
    public int rsId;

    /// <summary>
    /// 精英怪掉落的稀有属性
    /// </summary>
    [DBFieldAttr("elite_rs_id")]
    public int eliteRsId;

    /// <summary>
    /// boss怪掉落的稀有属性
    /// </summary>
    [DBFieldAttr("boss_rs_id")]
    public int bossRsId;

    public SceneMosnterTemplete()
    {
		
	}
}
