/*
 * 角色类型
*/
using UnityEngine;

public enum HeroType
{
    /// <summary>
    /// HeroNull aliases this 0; heroes take 1 to 16, with eMan last.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 士兵
    /// </summary>
    eSoldier = 1,

    /// <summary>
    /// 野蛮人
    /// </summary>
    eBarbarian,

    /// <summary>
    /// 魔法师
    /// </summary>
    eMaster,

    /// <summary>
    /// 弓箭手
    /// </summary>
    eArcher,

    /// <summary>
    /// 强盗
    /// </summary>
    eRobbers,

    /// <summary>
    /// 女巫
    /// </summary>
    eWitch,

    /// <summary>
    /// 吸血鬼
    /// </summary>
    eVampire,

    /// <summary>
    /// 冒险者
    /// </summary>
    eAdventurer,

    /// <summary>
    /// 德鲁伊
    /// </summary>
    eDruid,

    /// <summary>
    /// 圣骑士
    /// </summary>
    ePaladin,

    /// <summary>
    ///  厨师
    /// </summary>
    eCook,

    /// <summary>
    /// 龙人
    /// </summary>
    eDragonMen,

    /// <summary>
    /// 死神
    /// </summary>
    eMorte,

    /// <summary>
    /// 魅魔
    /// </summary>
    eSuccubus,

    /// <summary>
    /// 收藏家
    /// </summary>
    eCollector,
    /// <summary>
    /// 新手教程角色
    /// </summary>
    eMan,

    /// <summary>
    /// eMax is 17; inserting a hero before eMan renumbers eMan and eMax.
    /// </summary>
    eMax,
    HeroNull = eUnknow,
}
