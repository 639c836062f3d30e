/*
 * Maps rows of the equipment template table to a record type, turns records into EquipAttribute
 * objects for the game, and keeps each record's sale price in the database. Lookups go through
 * DbObjectBase, and names and details are swapped for their localized text through
 * GameData.localizationDBMap. Conversion copies fields by reflection from the record into a new
 * EquipAttribute. Price changes pass through LimitPrice before they are used or written, except in
 * ResetAllPrice, which writes basePrice back directly.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections.Generic;

/// <summary>
/// Each DBFieldAttr names the table column that fills the field below it; the initializers are the
/// defaults a new instance starts with.
/// </summary>
[Serializable]
[DBTableAttr("equip_templete")]
public class EquipBaseAttribute : DbObjectBase<EquipBaseAttribute>
{
    [DBFieldAttr("id")]
    public int id = 0;
    [DBFieldAttr("name")]
    public string name = string.Empty;
    [DBFieldAttr("ui_sprite_name")]
    public string spriteName = "slot_bg_none";
    [DBFieldAttr("detail")]
    public string detail = string.Empty;
    [DBFieldAttr("prefab_name")]
    public string prefabName = string.Empty;
    [DBFieldAttr("quality_level")]
    public int qualityLevel = 0;
    [DBFieldAttr("quality")]
    public EquipQuality quality = EquipQuality.eNormal;
    [DBFieldAttr("type")]
    public EquipType type = EquipType.eOffensive;
    [DBFieldAttr("slot")]
    public EquipSlot slot = EquipSlot.eHead;
    [DBFieldAttr("weapon_by_hand")]
    public WeaponByHand weaponByHand = WeaponByHand.eSingle;
    [DBFieldAttr("weapon_atk_range")]
    public AttackRange attackRange = AttackRange.eClose;
    [DBFieldAttr("weapon_atk_mode")]
    public AttackMode attackMode = AttackMode.ePhysicalAttack;
    [DBFieldAttr("magic_type")]
    public MagicType magicType = MagicType.eFire;
    [DBFieldAttr("class_type")]
    public EquipClassType classType = EquipClassType.eSimple;
    /// <summary>
    /// 装备类型
    /// </summary>
    [DBFieldAttr("sub_type")]
    public EquipSubType subType = EquipSubType.eRing;
    [DBFieldAttr("req_level")]
    public int requiredLevel = 0;
    [DBFieldAttr("req_strength")]
    public int requiredStrength = 0;
    [DBFieldAttr("req_dex")]
    public int requiredDex = 0;
    [DBFieldAttr("req_intelligence")]
    public int requiredIntelligence = 0;
    [DBFieldAttr("hp")]
    public int hp = 0;
    [DBFieldAttr("dex")]
    public int dex = 0;
    [DBFieldAttr("intelligence")]
    public int intelligence = 0;
    [DBFieldAttr("strength")]
    public int strength = 0;
    [DBFieldAttr("magic")]
    public int magic = 0;
    [DBFieldAttr("stamina")]
    public int stamina = 0;
    [DBFieldAttr("min_atk")]
    public int minATK = 0;
    [DBFieldAttr("max_atk")]
    public int maxATK = 0;
    [DBFieldAttr("min_def")]
    public int minDEF = 0;
    [DBFieldAttr("max_def")]
    public int maxDEF = 0;
    [DBFieldAttr("mf")]
    public int mf = 0;
    /// <summary>
    /// 血量百分比提升
    /// </summary>
    [DBFieldAttr("hp_rate")]
    public float hpRate = 0.0f;
    /// <summary>
    /// 敏捷百分比提升
    /// </summary>
    [DBFieldAttr("dex_rate")]
    public float dexRate = 0.0f;
    [DBFieldAttr("int_rate")]
    public float intelligenceRate = 0.0f;
    [DBFieldAttr("str_rate")]
    public float strengthRate = 0.0f;
    [DBFieldAttr("mp_rate")]
    public float mpRate = 0.0F;
    [DBFieldAttr("sta_rate")]
    public float staminaRate = 0.0f;
    [DBFieldAttr("hit_rate")]
    public float hitRate = 0.0f;
    [DBFieldAttr("dodge_rate")]
    public float dodgeRate = 0.0f;
    [DBFieldAttr("blk_rate")]
    public float blkRate = 0.0f;
    [DBFieldAttr("critical_rate")]
    public float criticalAtkRate = 0.0f;
    [DBFieldAttr("armor_rate")]
    public float armorRate = 0.0f;
    [DBFieldAttr("atk_rate")]
    public float atkRate = 0.0f;
    [DBFieldAttr("mf_rate")]
    public float mfRate = 0.0f;
    [DBFieldAttr("resist_rate")]
    public float resistRate = 0.0f;
    [DBFieldAttr("stun_rate")]
    public float stunRate = 0.0f;
    /// <summary>
    /// 原始价格
    /// </summary>
    [DBFieldAttr("base_price")]
    public int basePrice = 0;
    /// <summary>
    /// 实际出售价格
    /// </summary>
    [DBFieldAttr("price")]
    public int price = 0;

    /// <summary>
    /// 转化到EquipAttribute
    /// </summary>
    /// <returns></returns>
    public EquipAttribute Convert2EquipAttribute()
    {
        // The cap is applied to this record in memory before copying, so the returned object never
        // shows a price above 100 times basePrice; nothing is written to the database here.
        LimitPrice();

        EquipAttribute equip = new EquipAttribute();
        // The public instance and static fields of EquipAttribute are handed, with the new object
        // and this record, to CommonUtils.IteratorFields to fill the copy.
        FieldInfo[] tableFields = equip.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
        CommonUtils.IteratorFields(tableFields, null, equip, this);

        return equip;
    }
    /// <summary>
    /// 根据ID查找装备
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static EquipAttribute GetEquipAttributeById(int id)
    {
        // Returns null when no row has this id.
        EquipBaseAttribute equipBase = DbObjectBase<EquipBaseAttribute>.GetDataById(id);
        if (equipBase == null)
        {
            return null;
        }
        
        // Localization is applied to the record itself before conversion so the copy carries the
        // localized text; an empty detail is left alone instead of being looked up.
        equipBase.name = GameData.localizationDBMap[equipBase.name];
        if(equipBase.detail != null && equipBase.detail.Length > 0)
        {
            equipBase.detail = GameData.localizationDBMap[equipBase.detail];
        }
        
        if (equipBase != null)
        {
            return equipBase.Convert2EquipAttribute();
        }
        return null;
    }
    /// <summary>
    /// 返回所有的物品列表
    /// </summary>
    /// <returns></returns>
    public static List<EquipAttribute> GetAllEquipAttribuite()
    {
        List<EquipBaseAttribute> equipBaseList = DbObjectBase<EquipBaseAttribute>.GetAllDataFromDb();

        List<EquipAttribute> equipList = new List<EquipAttribute>();
        // A null or empty result from the database yields an empty list, never null.
        if (equipBaseList != null && equipBaseList.Count > 0)
        {
            foreach (EquipBaseAttribute equipBase in equipBaseList)
            {
                EquipAttribute equip = equipBase.Convert2EquipAttribute();
                if (equip != null)
                {
                    // Here localization is done on the converted copy rather than on the stored
                    // record.
                    equip.name = GameData.localizationDBMap[equip.name];
                    if(equip.detail != null && equip.detail.Length > 0)
                    {
                         equip.detail = GameData.localizationDBMap[equip.detail];
                    }
  
                    equipList.Add(equip);
                }
            }
        }

        return equipList;
    }

    /// <summary>
    /// 修改物品属性后保存到数据库
    /// </summary>
    /// <returns></returns>
    public bool UpdatePrice()
    {
        // Raises the price by 20% rounded up, so 50 becomes 60 and 7 becomes 9 (8.4 rounded up),
        // then caps it; only the price column is written, and the result of that write is
        // returned.
        price = Mathf.CeilToInt(price * 1.2f);

        LimitPrice();

        List<CoupleItem> fieldItemList = new List<CoupleItem>();
        fieldItemList.Add(new CoupleItem("price", price.ToString()));

        return this.UpdateDataToDb(fieldItemList);
    }

    /// <summary>
    /// Sets an explicit price, caps it and writes only the price column; the write result is not
    /// passed back to the caller.
    /// </summary>
    public void UpdatePrice(int p)
    {
        price = p;

        LimitPrice();

        List<CoupleItem> fieldItemList = new List<CoupleItem>();
        fieldItemList.Add(new CoupleItem("price", price.ToString()));

        UpdateDataToDb(fieldItemList);
    }

    /// <summary>
    /// 根据ID修改物品并保存到数据库
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool UpdatePriceById(int id)
    {
        // False when the id has no row, otherwise whatever the price write returns.
        EquipBaseAttribute equipBase = DbObjectBase<EquipBaseAttribute>.GetDataById(id);
        if (equipBase != null)
        {
            return equipBase.UpdatePrice();
        }

        return false;
    }

    /// <summary>
    /// Restores every record's price to basePrice and saves each one with UpdateDataToDb called
    /// without a field list; no cap is applied on this path.
    /// </summary>
    public static void ResetAllPrice()
    {
        List<EquipBaseAttribute> equipBaseList = DbObjectBase<EquipBaseAttribute>.GetAllDataFromDb();

        foreach (EquipBaseAttribute equipBase in equipBaseList)
        {
            equipBase.price = equipBase.basePrice;
            equipBase.UpdateDataToDb();
        }
    }

    /// <summary>
    /// 价格上限为原价100倍
    /// </summary>
    private int LimitPrice()
    {
        // Integer division means the cap triggers at 100 times basePrice or more: with basePrice
        // 10, a price of 1005 gives 100 and becomes 1000, while 999 gives 99 and is kept. A
        // basePrice of zero or less skips the cap and also avoids dividing by zero.
        if (basePrice > 0 && price / basePrice >= 100)
        {
            price = basePrice * 100;
        }

        return price;
    }
}
