/*
 * Holds the integer core stats of a character or item, plus a BaseExtAttribute of extra values,
 * and combines them with other instances in place. AddVal, SubVal and MultiplyVal apply another
 * instance to the core stats field by field, optionally clamp the six primary stats, and then pass
 * the same operation and flags on to extAttr. GenerateFinal later scales the primary stats by the
 * matching ext rates. price is carried along, but no method here reads or changes it.
 */
using System;
using UnityEngine;

/// <summary>
/// 基础属性
/// 用于基础属性的相关操作
/// 未包括如何比较基础属性
/// </summary>
[Serializable]
public class BaseAttribute : Clonable
{
    /// <summary>
    /// 道具价格 用于道具商店相关
    /// 无逻辑用途
    /// </summary>
    public int price;
    /// <summary>
    /// 最大生命值
    /// </summary>
    public int hp;
    /// <summary>
    /// 敏捷值
    /// </summary>
    public int dex;
    /// <summary>
    /// 智力值
    /// </summary>
    public int intelligence;
    /// <summary>
    /// 力量值
    /// </summary>
    public int strength;
    /// <summary>
    /// 魔法值
    /// </summary>
    public int magic;
    /// <summary>
    /// 体力值
    /// </summary>
    public int stamina;
    /// <summary>
    /// 最小物理伤害
    /// </summary>
    public int minATK;
    /// <summary>
    /// 最大物理伤害
    /// </summary>
    public int maxATK;
    /// <summary>
    /// 最小防御
    /// </summary>
    public int minDEF;
    /// <summary>
    /// 最大防御
    /// </summary>
    public int maxDEF;
    /// <summary>
    /// 扩展属性
    /// 用于装备等道具的扩展属性
    /// </summary>
    public BaseExtAttribute extAttr = new BaseExtAttribute();

    public BaseAttribute()
    {
    }

    /// <summary>
    /// 加
    /// </summary>
    /// <param name="attr"></param>
    /// <param name="isCheckMin"></param>
    /// <param name="isCheckMax"></param>
    public virtual void AddVal(BaseAttribute attr, bool isCheckMin = true, bool isCheckMax = true)
    {
        // A null argument leaves this instance unchanged, including extAttr.
        if (attr == null)
        {
            return;
        }
        this.hp = this.hp + attr.hp;
        this.strength = this.strength + attr.strength;
        this.magic = this.magic + attr.magic;
        this.dex = this.dex + attr.dex;
        this.stamina = this.stamina + attr.stamina;
        this.intelligence = this.intelligence + attr.intelligence;
        this.minATK = this.minATK + attr.minATK;
        this.maxATK = this.maxATK + attr.maxATK;
        this.minDEF = this.minDEF + attr.minDEF;
        this.maxDEF = this.maxDEF + attr.maxDEF;

        // Clamping runs after all the sums, so the limits apply to totals. For example, hp 990
        // plus 20 gives 1010, which is capped to 999. Passing false for both flags keeps the raw
        // total.
        if (isCheckMin)
        {
            CheckMin();
        }

        if (isCheckMax)
        {
            CheckMax();
        }

        // extAttr is combined last with the same flags and clamps itself by its own limits. A null
        // attr.extAttr makes that call return without change.
        this.extAttr.AddVal(attr.extAttr, isCheckMin, isCheckMax);
    }

    /// <summary>
    /// 减
    /// </summary>
    /// <param name="attr"></param>
    /// <param name="isCheckMin"></param>
    /// <param name="isCheckMax"></param>
    public virtual void SubVal(BaseAttribute attr, bool isCheckMin = true, bool isCheckMax = true)
    {
        if (attr == null)
        {
            return;
        }
        // Subtraction can drive the primary stats negative. With isCheckMin they are floored at 0,
        // so hp 30 minus 50 gives 0. ATK and DEF fields stay negative because no check covers
        // them.
        this.hp -= attr.hp;
        this.strength -= attr.strength;
        this.magic -= attr.magic;
        this.dex -= attr.dex;
        this.stamina -= attr.stamina;
        this.intelligence -= attr.intelligence;
        this.minATK -= attr.minATK;
        this.maxATK -= attr.maxATK;
        this.minDEF -= attr.minDEF;
        this.maxDEF -= attr.maxDEF;

        if (isCheckMin)
        {
            CheckMin();
        }

        if (isCheckMax)
        {
            CheckMax();
        }

        this.extAttr.SubVal(attr.extAttr, isCheckMin, isCheckMax);
    }

    /// <summary>
    /// 乘
    /// </summary>
    /// <param name="attr"></param>
    /// <param name="isCheckMin"></param>
    /// <param name="isCheckMax"></param>
    public virtual void MultiplyVal(BaseAttribute attr, bool isCheckMin = true, bool isCheckMax = true)
    {
        if (attr == null)
        {
            return;
        }
        // Each field is multiplied by the matching field of attr, so a field left at 0 in attr
        // zeroes that stat. The same holds for extAttr, where a default-constructed one zeroes
        // every ext value.
        this.hp *= attr.hp;
        this.strength *= attr.strength;
        this.magic *= attr.magic;
        this.dex *= attr.dex;
        this.stamina *= attr.stamina;
        this.intelligence *= attr.intelligence;
        this.minATK *= attr.minATK;
        this.maxATK *= attr.maxATK;
        this.minDEF *= attr.minDEF;
        this.maxDEF *= attr.maxDEF;

        if (isCheckMin)
        {
            CheckMin();
        }

        if (isCheckMax)
        {
            CheckMax();
        }

        this.extAttr.MultiplyVal(attr.extAttr, isCheckMin, isCheckMax);
    }

    /// <summary>
    /// 结算最终值
    /// 会影响基础属性
    /// </summary>
    /// <param name="isCheckMin"></param>
    /// <param name="isCheckMax"></param>
    /// <returns></returns>
    public virtual BaseAttribute GenerateFinal(bool isCheckMin = true, bool isCheckMax = true)
    {
        // Scales the six primary stats by one plus their ext rate and rounds up. For example,
        // strength 7 with strengthRate 0.5 gives 10.5, then 11. ATK, DEF and price are not scaled.
        // Results are written back, so a second call compounds: hp 100 at rate 0.5 becomes 150,
        // then 225.
        this.hp = Mathf.CeilToInt(hp * (1.0f + extAttr.hpRate));
        this.strength = Mathf.CeilToInt(strength * (1.0f + extAttr.strengthRate));
        this.magic = Mathf.CeilToInt(magic * (1.0f + extAttr.mpRate));
        this.dex = Mathf.CeilToInt(dex * (1.0f + extAttr.dexRate));
        this.stamina = Mathf.CeilToInt(stamina * (1.0f + extAttr.staminaRate));
        this.intelligence = Mathf.CeilToInt(intelligence * (1.0f + extAttr.intelligenceRate));

        if (isCheckMin)
        {
            CheckMin();
        }

        if (isCheckMax)
        {
            CheckMax();
        }

        // Returns this same instance, not a copy, so the unscaled values are gone once it has run.
        return this;
    }

    /// <summary>
    /// Floors only hp, magic, strength, dex, stamina and intelligence at 0. ATK, DEF and price have
    /// no lower bound.
    /// </summary>
    protected void CheckMin()
    {
        CommonUtils.ClampMinimum2Int(ref this.hp, 0);
        CommonUtils.ClampMinimum2Int(ref this.magic, 0);
        CommonUtils.ClampMinimum2Int(ref this.strength, 0);
        CommonUtils.ClampMinimum2Int(ref this.dex, 0);
        CommonUtils.ClampMinimum2Int(ref this.stamina, 0);
        CommonUtils.ClampMinimum2Int(ref this.intelligence, 0);
    }

    /// <summary>
    /// Caps the same six primary stats at 999. ATK and DEF have no upper bound.
    /// </summary>
    protected void CheckMax()
    {
        CommonUtils.ClampMaximum2Int(ref this.hp, 999);
        CommonUtils.ClampMaximum2Int(ref this.strength, 999);
        CommonUtils.ClampMaximum2Int(ref this.magic, 999);
        CommonUtils.ClampMaximum2Int(ref this.dex, 999);
        CommonUtils.ClampMaximum2Int(ref this.stamina, 999);
        CommonUtils.ClampMaximum2Int(ref this.intelligence, 999);
    }
}
