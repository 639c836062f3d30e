using UnityEngine;

/// <summary>
/// 场景每层的基准
/// </summary>
[DBTableAttr("scene_level")]
public class SceneAttribute : Clonable
{
    /// <summary>
    /// id列
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// 地板
    /// </summary>
    [DBFieldAttr("floor_index")]
    public int floor;

    /// <summary>
    /// 精英怪生成几率 0 - 1
    /// </summary>
    [DBFieldAttr("elite_monster_rate")]
    public float eliteMonsterRate;

    /// <summary>
    /// 精英怪最大只数
    /// </summary>
    [DBFieldAttr("max_elite_monster")]
    public int maxEliteMonster;

    /// <summary>
    /// 远程怪生成几率 0 - 1
    /// </summary>
    [DBFieldAttr("remote_monster_rate")]
    public float remoteMonsterRate;

    /// <summary>
    /// 远程怪最大只数
    /// </summary>
    [DBFieldAttr("max_remote_monster")]
    public int maxRemoteMonster;

    /// <summary>
    /// 钥匙生成几率
    /// </summary>
    [DBFieldAttr("key_prob")]
    public float keyProb;

    /// <summary>
    /// 血瓶生成几率
    /// </summary>
    [DBFieldAttr("blood_vial_prob")]
    public float bloodVialProb;

    /// <summary>
    /// 陷阱生成几率
    /// </summary>
    [DBFieldAttr("trap_prob")]
    public float trapProb;

    /// <summary>
    /// 地形生成几率
    /// </summary>
    [DBFieldAttr("terrain_prob")]
    public float terrainProb;

    /// <summary>
    /// 神像生成几率
    /// </summary>
    [DBFieldAttr("god_prob")]
    public float godProb;

    /// <summary>
    /// 纹身生成几率
    /// </summary>
    [DBFieldAttr("tattoo_prob")]
    public float tattooProb;

    /// <summary>
    /// 装备辅助几率
    /// </summary>
    [DBFieldAttr("auxiliary_prob")]
    public float auxiliaryProb;

    /// <summary>
    /// 道具产生几率
    /// </summary>
    [DBFieldAttr("mana_drop_prob")]
    public float manaDropProb;

    /// <summary>
    /// 道具池最大容量
    /// </summary>
    [DBFieldAttr("prop_max")]
    public int propMax;

    /// <summary>
    /// 模式
    /// </summary>
    [DBFieldAttr("mode")]
    public SceneMode mode;

    /// <summary>
    /// 类型
    /// </summary>
    [DBFieldAttr("matrix_type")]
    public SceneGridsType gridsType = SceneGridsType.eDefault;

    /// <summary>
    /// Row of scene_level. SceneInfiniteAttr and SceneDownthrowAttr derive from this and change
    /// only the table attribute, so every field mapped here is also mapped for scene_level_infinite
    /// and scene_level_downthrow. gridsType starts as eDefault before any value is loaded. The
    /// class does no lookups itself; the wrapper classes query it.
    /// </summary>
    public SceneAttribute()
    {

    }
}
