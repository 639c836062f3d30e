/*
 * 装备属性类型
*/
using UnityEngine;

public enum EquipType
{
    eUnknow = 0,

    /// <summary>
    /// 攻击型
    /// </summary>
    eOffensive,

    /// <summary>
    /// 防御型
    /// </summary>
    eDefensive,

    /// <summary>
    /// 装饰型
    /// </summary>
    eDecorative,

    /// <summary>
    /// 副手装备型
    /// </summary>
    eHelpHandEquip,

    /// <summary>
    /// eMax is 5; the four equipment kinds take 1 to 4.
    /// </summary>
    eMax,
}
