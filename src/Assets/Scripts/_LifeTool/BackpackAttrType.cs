/*
 * 人物属性类型
*/
using UnityEngine;

/// <summary>
/// Values differ from AttrType: eDex is 3 and eIntelligence 4 here, the reverse there, so a cast
/// between the two mismatches them.
/// </summary>
public enum BackpackAttrType
{
    eUnknow = 0,

    /// <summary>
    /// 力量
    /// </summary>
    eStrength,

    /// <summary>
    /// 耐力
    /// </summary>
    eStamia,

    /// <summary>
    /// 敏捷
    /// </summary>
    eDex,

    /// <summary>
    /// 智力
    /// </summary>
    eIntelligence,

    /// <summary>
    /// 魔法抗性（光抗）
    /// </summary>
    eResist,

    /// <summary>
    /// 单手物理伤害
    /// </summary>
    eAttackOneHand,

    /// <summary>
    /// 双手物理伤害
    /// </summary>
    eAttackTwoHand,

    /// <summary>
    /// 护甲
    /// </summary>
    eArmor,

    /// <summary>
    /// 闪避
    /// </summary>
    eDodge,

    /// <summary>
    /// 格挡
    /// </summary>
    eBlock,

    /// <summary>
    /// 暴击
    /// </summary>
    eCritical,

    /// <summary>
    /// 命中
    /// </summary>
    eHit,

    /// <summary>
    /// 魔法查找
    /// </summary>
    eLuck,

    /// <summary>
    /// 等级
    /// </summary>
    eLv,

    /// <summary>
    /// 下等级需要经验值
    /// </summary>
    eNextLv,

    /// <summary>
    /// 角色名称
    /// </summary>
    eName,

    /// <summary>
    /// eMax is 17, one past eName.
    /// </summary>
    eMax,
}
