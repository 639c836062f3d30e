/*
 * Holds extra equipment values, three integer amounts and many float rates, and combines them in
 * place with another instance through AddVal, SubVal or MultiplyVal. Each operation applies all
 * fields one to one, then optionally clamps a subset: armor and mf to 0..9999, four rates to at
 * least 0, and resistRate to at most 1. BaseAttribute forwards its own operations here with the
 * same flags. Its GenerateFinal reads hpRate, strengthRate, mpRate, dexRate, staminaRate and
 * intelligenceRate as fractions added to 1.
 */
using System;

[Serializable]
public class BaseExtAttribute : Clonable
{
    /// <summary>
    /// 伤害护甲减伤
    /// </summary>
    public int armor;
    /// <summary>
    /// 掉落癣值
    /// </summary>
    public int mf;
    /// <summary>
    /// 额外伤害值
    /// </summary>
    public int dmgExtra;
    /// <summary>
    /// 生命伤害比率
    /// </summary>
    public float hpRate;
    /// <summary>
    /// 敏捷伤害百分比
    /// </summary>
    public float dexRate;
    /// <summary>
    /// 智力伤害百分比
    /// </summary>
    public float intelligenceRate;
    /// <summary>
    /// 力量伤害百分比
    /// </summary>
    public float strengthRate;
    /// <summary>
    /// 魔法值加成比率
    /// </summary>
    public float mpRate;
    /// <summary>
    /// 耐力加成比率
    /// </summary>
    public float staminaRate;
    /// <summary>
    /// 命中伤害百分比
    /// </summary>
    public float hitRate;
    /// <summary>
    /// 闪避百分率
    /// </summary>
    public float dodgeRate;
    /// <summary>
    /// 格挡百分比
    /// </summary>
    public float blkRate;
    /// <summary>
    /// 暴击伤害百分比
    /// </summary>
    public float criticalAtkRate;
    /// <summary>
    /// 护甲伤害百分比
    /// </summary>
    public float armorRate;
    /// <summary>
    /// 攻击伤害百分比
    /// </summary>
    public float atkRate;
    /// <summary>
    /// 掉落癣百分比
    /// </summary>
    public float mfRate;
    /// <summary>
    /// 魔法伤害百分比
    /// </summary>
    public float mgRate;
    /// <summary>
    /// 眩晕概率
    /// </summary>
    public float stunRate;
    /// <summary>
    /// 元素抗性概率
    /// </summary>
    public float resistRate;
    /// <summary>
    /// 额外经验
    /// </summary>
    public float expRate;
    /// <summary>
    /// 金币额外掉落概率
    /// </summary>
    public float coinRate;
    /// <summary>
    /// 村民帮助战斗命中概率
    /// </summary>
    public float helpHandHitRate;

    public BaseExtAttribute()
    {

    }

    #region 各种操作
    /// <summary>
    /// 加
    /// </summary>
    /// <param name="attr"></param>
    /// <param name="isCheckMin"></param>
    /// <param name="isCheckMax"></param>
    public virtual void AddVal(BaseExtAttribute attr, bool isCheckMin = true, bool isCheckMax = true)
    {
        // A null attr returns at once, so no clamp runs either.
        if (attr == null)
        {
            return;
        }

        // Every field is summed, rates included. For example, items with dodgeRate 0.1 and 0.15
        // give 0.25: rates are plain fractions that add, not compound.
        this.armor += attr.armor;
        this.mf += attr.mf;
        this.dmgExtra += attr.dmgExtra;
        this.hpRate += attr.hpRate;
        this.strengthRate += attr.strengthRate;
        this.mpRate += attr.mpRate;
        this.dexRate += attr.dexRate;
        this.staminaRate += attr.staminaRate;
        this.intelligenceRate += attr.intelligenceRate;
        this.hitRate += attr.hitRate;
        this.dodgeRate += attr.dodgeRate;
        this.blkRate += attr.blkRate;
        this.criticalAtkRate += attr.criticalAtkRate;
        this.atkRate += attr.atkRate;
        this.armorRate += attr.armorRate;
        this.mfRate += attr.mfRate;
        this.mgRate += attr.mgRate;
        this.resistRate += attr.resistRate;
        this.stunRate += attr.stunRate;
        this.expRate += attr.expRate;
        this.coinRate += attr.coinRate;
        this.helpHandHitRate += attr.helpHandHitRate;


        // Clamps touch only the fields that CheckMin and CheckMax list, so the other rates can
        // rise above 1 or fall below 0 after these operations.
        if (isCheckMin)
        {
            CheckMin();
        }

        if (isCheckMax)
        {
            CheckMax();
        }
    }

    /// <summary>
    /// 减
    /// </summary>
    /// <param name="attr"></param>
    /// <param name="isCheckMin"></param>
    /// <param name="isCheckMax"></param>
    public virtual void SubVal(BaseExtAttribute attr, bool isCheckMin = true, bool isCheckMax = true)
    {
        if (attr == null)
        {
            return;
        }

        // Subtracting can leave armor, mf and the listed rates negative until CheckMin floors
        // them; for example, armor 5 minus 8 gives -3, then 0. Rates such as hitRate or expRate
        // stay negative because no check covers them.
        this.armor -= attr.armor;
        this.mf -= attr.mf;
        this.dmgExtra -= attr.dmgExtra;
        this.hpRate -= attr.hpRate;
        this.strengthRate -= attr.strengthRate;
        this.mpRate -= attr.mpRate;
        this.dexRate -= attr.dexRate;
        this.staminaRate -= attr.staminaRate;
        this.intelligenceRate -= attr.intelligenceRate;
        this.hitRate -= attr.hitRate;
        this.dodgeRate -= attr.dodgeRate;
        this.blkRate -= attr.blkRate;
        this.criticalAtkRate -= attr.criticalAtkRate;
        this.atkRate -= attr.atkRate;
        this.armorRate -= attr.armorRate;
        this.mfRate -= attr.mfRate;
        this.mgRate -= attr.mgRate;
        this.resistRate -= attr.resistRate;
        this.stunRate -= attr.stunRate;
        this.expRate -= attr.expRate;
        this.coinRate -= attr.coinRate;
        this.helpHandHitRate -= attr.helpHandHitRate;

        if (isCheckMin)
        {
            CheckMin();
        }

        if (isCheckMax)
        {
            CheckMax();
        }
    }

    /// <summary>
    /// 乘
    /// </summary>
    /// <param name="attr"></param>
    /// <param name="isCheckMin"></param>
    /// <param name="isCheckMax"></param>
    public virtual void MultiplyVal(BaseExtAttribute attr, bool isCheckMin = true, bool isCheckMax = true)
    {
        if (attr == null)
        {
            return;
        }

        // Integer and float fields are multiplied alike, so a 0 in attr zeroes the matching field.
        // Fields meant to stay unchanged need the value 1 in attr; for example, armorRate 0.2
        // times 1.5 gives 0.3.
        this.armor *= attr.armor;
        this.mf *= attr.mf;
        this.dmgExtra *= attr.dmgExtra;
        this.hpRate *= attr.hpRate;
        this.strengthRate *= attr.strengthRate;
        this.mpRate *= attr.mpRate;
        this.dexRate *= attr.dexRate;
        this.staminaRate *= attr.staminaRate;
        this.intelligenceRate *= attr.intelligenceRate;
        this.hitRate *= attr.hitRate;
        this.dodgeRate *= attr.dodgeRate;
        this.blkRate *= attr.blkRate;
        this.criticalAtkRate *= attr.criticalAtkRate;
        this.atkRate *= attr.atkRate;
        this.armorRate *= attr.armorRate;
        this.mfRate *= attr.mfRate;
        this.mgRate *= attr.mgRate;
        this.resistRate *= attr.resistRate;
        this.stunRate *= attr.stunRate;
        this.expRate *= attr.expRate;
        this.coinRate *= attr.coinRate;
        this.helpHandHitRate *= attr.helpHandHitRate;

        if (isCheckMin)
        {
            CheckMin();
        }

        if (isCheckMax)
        {
            CheckMax();
        }
    }

    #endregion

    /// <summary>
    /// Lower bounds are armor and mf at 0, and dodgeRate, blkRate, criticalAtkRate and
    /// helpHandHitRate at 0f. dmgExtra and the other rates are not floored.
    /// </summary>
    protected void CheckMin()
    {
        CommonUtils.ClampMinimum2Int(ref this.armor, 0);
        CommonUtils.ClampMinimum2Int(ref this.mf, 0);
        CommonUtils.ClampMinimum2Float(ref this.dodgeRate, 0f);
        CommonUtils.ClampMinimum2Float(ref this.blkRate, 0f);
        CommonUtils.ClampMinimum2Float(ref this.criticalAtkRate, 0f);
        CommonUtils.ClampMinimum2Float(ref this.helpHandHitRate, 0f);
    }

    /// <summary>
    /// Upper bounds are armor and mf at 9999 and resistRate at 1f, so resistance sums such as 0.6
    /// plus 0.7 end at 1 when isCheckMax is set. dodgeRate and blkRate have no cap.
    /// </summary>
    protected void CheckMax()
    {
        CommonUtils.ClampMaximum2Int(ref this.armor, 9999);
        CommonUtils.ClampMaximum2Int(ref this.mf, 9999);
        CommonUtils.ClampMaximum2Float(ref this.resistRate, 1f);
    }
}
