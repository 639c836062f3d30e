/// <summary>
/// 常规技类型
/// </summary>
public enum EquipManualSkillType
{
    /// <summary>
    /// eHpToMp is 1 and eSunderArmor 15, so eMax is 16.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 血护盾
    /// </summary>
    eHpToMp,

    /// <summary>
    /// 血祷之盾
    /// </summary>
    eMpToHp,

    /// <summary>
    /// 闪避
    /// </summary>
    eDodge,

    /// <summary>
    /// 防御
    /// </summary>
    eDefend,

    /// <summary>
    /// 治疗
    /// </summary>
    eTreat,

    /// <summary>
    /// 大治疗
    /// </summary>
    eTreatPlus,

    /// <summary>
    ///诅咒
    /// </summary>
    eCurse,

    /// <summary>
    /// 亡者呼唤
    /// </summary>
    eDeadCall,

    /// <summary>
    /// 火焰球
    /// </summary>
    eFire,

    /// <summary>
    /// 雷光球
    /// </summary>
    eThunder,

    /// <summary>
    /// 冰霜球
    /// </summary>
    eFrost,

    /// <summary>
    /// 毒雾球
    /// </summary>
    ePoison,

    /// <summary>
    /// 命中提升
    /// </summary>
    eHit,

    /// <summary>
    /// 魔抗提升
    /// </summary>
    eResistEnhance,

    /// <summary>
    /// 护甲削减
    /// </summary>
    eSunderArmor,

    /// <summary>
    /// The ball skills run Fire 9, Thunder 10, Frost 11, Poison 12, unlike the Fire, Frost, Poison,
    /// Thunder order of MagicType.
    /// </summary>
    eMax
}
