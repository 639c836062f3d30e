/*
 * 装备前缀类型
*/
public enum EquipPrefixType
{
    /// <summary>
    /// Prefix values run from eTurnOverDmg at 1 to eRestoreHpByLevel at 16; eMax is 17.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 翻格伤害
    /// </summary>
    eTurnOverDmg,

    /// <summary>
    /// 眩晕
    /// </summary>
    eStunM,

    /// <summary>
    /// 毒率
    /// </summary>
    ePoisonM,

    /// <summary>
    /// 冰冻率
    /// </summary>
    eFreezeM,

    /// <summary>
    /// 近战命中率
    /// </summary>
    eHitRate,

    /// <summary>
    /// 溅射
    /// </summary>
    eSputter,

    /// <summary>
    /// 击杀恢复Hp
    /// </summary>
    eRestoreHpByKill,

    /// <summary>
    /// 击杀恢复Mp
    /// </summary>
    eRestoreMpByKill,

    /// <summary>
    /// 近战攻击恢复HP
    /// </summary>
    eRestoreHpByHit,

    /// <summary>
    /// 荆棘
    /// </summary>
    eBrambles,

    /// <summary>
    /// 近战偷取生命
    /// </summary>
    eStealHpByHit,

    /// <summary>
    /// 翻倍格数
    /// </summary>
    eMultipleGrid,

    /// <summary>
    /// 每升一级恢复法力
    /// </summary>
    eRestoreMpByLevel,

    /// <summary>
    /// 每轮结束恢复Hp
    /// </summary>
    eRestoreHpByRound,

    /// <summary>
    /// 翻开格子恢复HP
    /// </summary>
    eRestoreHpByGrid,

    /// <summary>
    /// 每升一级恢复Hp
    /// </summary>
    eRestoreHpByLevel,

    /// <summary>
    /// Inserting a prefix anywhere but just above eMax shifts every later value.
    /// </summary>
    eMax,
}
