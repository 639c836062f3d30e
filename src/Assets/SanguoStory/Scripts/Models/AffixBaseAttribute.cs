/*
 * Holds the same affix configuration fields as the database-backed affix row, but as a plain
 * clonable object without any table mapping. ValidateContent turns the name and detail keys into
 * localized text from the localization map and leaves the English fields unchanged.
 */
using UnityEngine;
using System;

/// <summary>
/// 配置词缀基类
/// </summary>
[Serializable]
public class AffixBaseAttribute : Clonable
{
    public int id;                          // id
    public string affixName;                // 词条名
    public string affixNameEn;              // 英文词条名
    public string affixDetail;              // 效果描述
    public string affixDetailEn;            // 实际使用的效果描述
    public float minVal;                    // 最小值
    public float maxVal;                    // 最大值
    public float triggerRate;               // 触发几率
    public int round;                       // 前摇
    public int targetNum;                   // 目标数目
    public int price;                       // 价格

    public void ValidateContent()
    {
        affixName = GameData.localizationDBMap[affixName];
        affixDetail = GameData.localizationDBMap[affixDetail];
    }
}
