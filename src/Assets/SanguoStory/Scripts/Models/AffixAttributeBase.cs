/*
 * Maps a row of affix_table onto an affix configuration through the DB field attributes, with T
 * passed on to DbObjectBase as the concrete row type. ValidateContent replaces the stored name and
 * detail, which are keys into the localization map, with the text those keys map to.
 */
using UnityEngine;
using System;

/// <summary>
/// 配置词缀基类
/// </summary>
[Serializable]
[DBTableAttr( "affix_table" )]
public class AffixAttributeBase<T> : DbObjectBase<T>
{
    [DBFieldAttr( "id" )]
    public int id;                          // id
    [DBFieldAttr( "level" )]
    public int level;                       // 对应等级
    [DBFieldAttr( "name" )]
    public string affixName;                // 词条名
    [DBFieldAttr( "name_en" )]
    public string affixNameEn;              // 英文词条名
    [DBFieldAttr( "detail" )]
    public string affixDetail;              // 效果描述
    [DBFieldAttr( "detail_en" )]
    public string affixDetailEn;            // 实际使用的英文效果描述
    [DBFieldAttr( "min_val" )]
    public float minVal;                    // 最小值
    [DBFieldAttr( "max_val" )]
    public float maxVal;                    // 最大值
    [DBFieldAttr( "trigger_rate" )]
    public float triggerRate;               // 触发几率
    [DBFieldAttr( "round" )]
    public int round;                       // 前摇
    [DBFieldAttr( "target_num" )]
    public int targetNum;                   // 目标数目
    [DBFieldAttr( "price" )]
    public int price;                       // 价格

    public void ValidateContent()
    {
        // Only the name and detail are localized here; the English fields are left as they were
        // loaded.
        affixName = GameData.localizationDBMap[affixName];
        affixDetail = GameData.localizationDBMap[affixDetail];
    }
}
