/// <summary>
/// 装备后缀类型
/// </summary>
public enum EquipSuffixType
{
    /// <summary>
    /// Stat suffixes don't share AttrType values: eDex is 5, eStamina 6, eStrength 12 and
    /// eIntelligence 13 here. Inserting a suffix before eMax shifts every later value.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 护甲
    /// </summary>
    eArmor,

    /// <summary>
    /// 全抗
    /// </summary>
    eResistAll,

    /// <summary>
    /// 闪避
    /// </summary>
    eDodge,

    /// <summary>
    /// 格挡
    /// </summary>
    eBlock,

    /// <summary>
    /// 敏捷
    /// </summary>
    eDex,

    /// <summary>
    /// 耐力
    /// </summary>
    eStamina,

    /// <summary>
    /// Hp上限
    /// </summary>
    eHpMax,

    /// <summary>
    /// Mp上限
    /// </summary>
    eMpMax,

    /// <summary>
    /// 经验值上升
    /// </summary>
    eExp,

    /// <summary>
    /// 魔法查找
    /// </summary>
    eMF,

    /// <summary>
    /// 金币
    /// </summary>
    eCoin,

    /// <summary>
    /// 力量
    /// </summary>
    eStrength,

    /// <summary>
    /// 智力
    /// </summary>
    eIntelligence,

    /// <summary>
    /// 火焰伤害
    /// </summary>
    eFireDmg,

    /// <summary>
    /// 暴击
    /// </summary>
    eCritical,

    /// <summary>
    /// 攻击速度
    /// </summary>
    eAtkRate,

    /// <summary>
    /// 雷电伤害
    /// </summary>
    eThunderDmg,

    /// <summary>
    /// 冰冻伤害
    /// </summary>
    eFrostDmg,

    /// <summary>
    /// 削甲比率
    /// </summary>
    eArmorSunderRate,

    /// <summary>
    /// 削甲值
    /// </summary>
    eArmorSunder,

    /// <summary>
    /// 护甲率（ad）
    /// </summary>
    eArmorRate,

    /// <summary>
    /// Mg
    /// </summary>
    eMg,

    /// <summary>
    /// 流血
    /// </summary>
    eBleedM,

    /// <summary>
    /// 魔法值转攻击
    /// </summary>
    eAttackByMp,

    /// <summary>
    /// eMax is 25, one past eAttackByMp at 24.
    /// </summary>
    eMax
}
