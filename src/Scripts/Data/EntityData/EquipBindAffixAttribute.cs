/*
 * Builds the SQL that picks the affix template rows fitting one piece of equipment, and turns
 * matching rows into localized prefix or suffix affix data. MakeAffixQurey reads the table name
 * from DbObjectBase<T>, so each subclass passes itself as T and queries its own table. The prefix
 * and suffix subclasses run that query with ExecuteQuery and look up each row's affixId in the
 * matching affix table. They then replace the name and detail keys with text from
 * GameData.localizationDBMap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using Random = UnityEngine.Random;


// 表名 equip_affix_templete
//用于词缀属性模板的管理
//主要有这些数据:

//词缀id
//需求等级
//装备类型请求(一部分属性)
// 特殊装备装备类型附加请求等级
//装备子类型请求
//武器持有方式
//需求装备品级
//装备洗练附加需求(装备属性id)
//洗练附加需求等级
//装备洗练属性品级限定
//洗练附加需求属性原始值
[DBTableAttr("table_name")]
public class EquipBindAffixAttribute<T> : DbObjectBase<T>
{
    [DBFieldAttr("id")]
    public int id;      // 唯一识别符
    [DBFieldAttr("affix_id")]
    public int affixId;  // 词缀id
    public EquipBindAffixAttribute()
    { }


    /// <summary>
    /// Returns a SELECT of every template row whose req_affix_level is at most affixLvl and whose
    /// requirement columns fit equip. A column holding 'eUnknow' means no requirement and matches
    /// any equipment. When the equipment's own value is eUnknow, only those unrestricted rows pass
    /// for that column.
    /// </summary>
    protected static string MakeAffixQurey(int affixLvl, EquipAttribute equip)
    {
        string query = string.Format("SELECT * FROM {0} WHERE req_affix_level <= {1}", DbObjectBase<T>.GetTableName(), affixLvl); 

        if (equip.type == EquipType.eUnknow)
        {
            query = query + " AND req_equip_type = 'eUnknow'"; 
        }
        else
        {
            // Enum values are compared as quoted text, so the columns must hold the enum's
            // ToString name; for example, type eOffensive adds OR req_equip_type = 'eOffensive'.
            query = query + " AND (req_equip_type = 'eUnknow' OR req_equip_type = '" + equip.type.ToString() + "')"; 
        }

        // The attack range filter is only added for offensive equipment; for any other type
        // req_weapon_atk_range is not checked at all.
        if (equip.type == EquipType.eOffensive)
        {
            if (equip.attackRange == EquipAttackRangeType.eUnknow)
            {
                query = query + " AND req_weapon_atk_range = 'eUnknow'";
            }
            else
            {
                query = query + " AND (req_weapon_atk_range = 'eUnknow' OR req_weapon_atk_range = '" + equip.attackRange.ToString() + "')";
            }
        }

        if (equip.classType == EquipClassType.eUnknow)
        {
            query = query + " AND req_equip_class_type = 'eUnknow'";
        }
        else
        {
            query = query + " AND (req_equip_class_type = 'eUnknow' OR req_equip_class_type ='" + equip.classType.ToString() + "')";
        }

      
        if (equip.subType == EquipMainSubType.eUnknow)
        {
            query = query + " AND req_equip_sub_type = 'eUnknow'";
        }
        else
        {
            query = query + " AND (req_equip_sub_type = 'eUnknow' OR req_equip_sub_type = '" + equip.subType.ToString() + "')";
        }

        if (equip.weaponByHand == EquipWeaponByHandType.eUnknow)
        {
            query = query + " AND req_weapon_by_hand = 'eUnknow'";
        }
        else
        {
            query = query + " AND (req_weapon_by_hand = 'eUnknow' OR req_weapon_by_hand = '" + equip.weaponByHand.ToString() + "')";
        }

        // Opens a parenthesis that every switch branch must close. eUnknow rows match in every
        // case; eMagic also accepts eMagic, eRare and eUnique rows; eRare accepts eRare and
        // eUnique; eUnique accepts only eUnique; any other quality adds nothing more.
        string qualityStr = " AND (req_equip_quality = 'eUnknow'";
        switch (equip.quality)
        {
            case EquipQuality.eMagic:
                qualityStr = qualityStr + " OR req_equip_quality = '" + equip.quality.ToString() + "' OR req_equip_quality = 'eRare' OR req_equip_quality = 'eUnique')";
                break;
            case EquipQuality.eRare:
                qualityStr = qualityStr + " OR req_equip_quality = '" + equip.quality.ToString() + "' OR req_equip_quality = 'eUnique')";
                break;
            case EquipQuality.eUnique:
                qualityStr = qualityStr + " OR req_equip_quality = '" + equip.quality.ToString() + "')";
                break;
            default:
                qualityStr = qualityStr + ")";
                break;
        }
        query = query + qualityStr;
        return query;
    }
}


/// <summary>
/// 装备前缀模板表,开放属性请查看11_12_5.装备数值组
/// </summary>
[DBTableAttr("equip_prefix_templete")]
public class EquipPrefixTempleteAttribute : EquipBindAffixAttribute<EquipPrefixTempleteAttribute>
{
    public EquipPrefixTempleteAttribute()
    { }

    public static List<EquipPrefixAttribute> GetAffixList(int affixLvl, EquipAttribute equip)
    {
        // A null result from ExecuteQuery leaves the returned list empty, and rows whose affixId
        // has no entry in the prefix table are skipped.
        List <EquipPrefixTempleteAttribute> templeteAttributes = ExecuteQuery(MakeAffixQurey(affixLvl, equip));
        List <EquipPrefixAttribute> templeteToReturn = new List<EquipPrefixAttribute>();

        if (templeteAttributes != null)
        {
            foreach (EquipPrefixTempleteAttribute eq in templeteAttributes)
            {
                {
                    EquipPrefixAttribute attr = EquipPrefixAttribute.GetDataById(eq.affixId, false);
                    if (attr != null)
                    {
                        // affixName and affixDetail hold localization keys when loaded and are
                        // overwritten on the returned object with the looked-up text.
                        attr.affixName = GameData.localizationDBMap[attr.affixName];
                        attr.affixDetail = GameData.localizationDBMap[attr.affixDetail];
                        templeteToReturn.Add(attr);
                    }
                }
            }
        }
        return templeteToReturn;
    }
}

/// <summary>
/// 装备后缀模板表,开放属性请查看11_12_5.装备数值组
/// </summary>
[DBTableAttr("equip_suffix_templete")]
public class EquipSuffixTempleteAttribute : EquipBindAffixAttribute<EquipSuffixTempleteAttribute>
{
    public EquipSuffixTempleteAttribute()
    { }

    public static List<EquipSuffixAttribute> GetAffixList(int affixLvl, EquipAttribute equip)
    {
        // Same steps as the prefix version, run against the suffix tables; an empty list comes
        // back when nothing matches.
        List<EquipSuffixTempleteAttribute> templeteAttributes = ExecuteQuery(MakeAffixQurey(affixLvl, equip));
        List <EquipSuffixAttribute> templeteToReturn = new List<EquipSuffixAttribute>();
        
        if (templeteAttributes != null)
        {
            foreach (EquipSuffixTempleteAttribute eq in templeteAttributes)
            {
                {
                    EquipSuffixAttribute attr = EquipSuffixAttribute.GetDataById(eq.affixId, false);
                    if (attr != null)
                    {
                        attr.affixName = GameData.localizationDBMap[attr.affixName];
                        attr.affixDetail= GameData.localizationDBMap[attr.affixDetail];
                        templeteToReturn.Add(attr);
                    }
                }
            }
        }
        return templeteToReturn;
    }
}
