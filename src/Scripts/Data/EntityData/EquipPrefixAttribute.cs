/*
 * Prefix affix rows from prefix_templete, with two static converters between this type and
 * AffixBaseAttribute. Both converters return null for null input. Otherwise each builds a new
 * object and collects public instance and static fields by reflection. It then passes those
 * fields, the new object and the source to CommonUtils.IteratorFields.
 */
using System;
using System.Reflection;
using UnityEngine;
using System.Xml.Serialization;
using Random = UnityEngine.Random;

/////////////////////////////////////////////////////
// 表名 prefix_templete
// 用于装备词缀属性表:以下介绍的字段的最后两个字段的词条类型非char,而是text:前缀类型和后缀类型
// 装备词缀属性=基础属性emumType-字段 + 基础类型type-字段(基础类型部分可以没有词缀属性
// id （唯一属性）
// 需求角色等级
// bit 可使用性别 0x00001男11,0x00010女12
// bit 可使用职业 @0x00000001:战士@0x00000010:铁匠@0x00000100:弓箭手@0x00001000:祭祀@0x00010000:厨师
// 基础类型id (emumType)
// 基础类型属性 max值
// 基础类型属性 min值
// 词条类型

/// <summary>
/// 前缀属性数据表属性
/// </summary>
[Serializable]
[DBTableAttr("prefix_templete")]
public class EquipPrefixAttribute : AffixAttributeBase<EquipPrefixAttribute>
{
    [DBFieldAttr("type")]
    public EquipPrefixType type;    // 类型：词条类型

    public EquipPrefixAttribute()
    {
    }

    /// <summary>
    /// The field list comes from AffixBaseAttribute, so the type field declared in this class is
    /// not part of it.
    /// </summary>
    public static AffixBaseAttribute GenerateTo(EquipPrefixAttribute src)
    {
        if (src == null)
            return null;
        AffixBaseAttribute attr = new AffixBaseAttribute();
        // 获取基类类型
        Type typeBase = attr.GetType();
        // 获取基类成员
        FieldInfo[] fieldInfoBaseArray = typeBase.GetFields(BindingFlags.Instance | BindingFlags.Static |
                                                            BindingFlags.Public);
        CommonUtils.IteratorFields(fieldInfoBaseArray, null, attr, src);

        return attr;
    }

    /// <summary>
    /// Here attr.GetType() is EquipPrefixAttribute, so the field list holds its inherited public
    /// fields and also type, unlike GenerateTo.
    /// </summary>
    public static EquipPrefixAttribute GenerateFrom(AffixBaseAttribute src)
    {
        if (src == null)
            return null;
        EquipPrefixAttribute attr = new EquipPrefixAttribute();
        // 获取基类类型
        Type typeBase = attr.GetType();
        // 获取基类成员
        FieldInfo[] fieldInfoBaseArray = typeBase.GetFields(BindingFlags.Instance | BindingFlags.Static |
                                                            BindingFlags.Public);
        CommonUtils.IteratorFields(fieldInfoBaseArray, null, attr, src);

        return attr;
    }
}
