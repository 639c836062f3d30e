/*
 * Represents one piece of equipment as the game uses it: its stats, affixes, equip state, prices
 * and display text. PutOn and GetOff work as a pair on the owner: PutOn builds affix skills from
 * the prefix and suffix lists, adds the item to the owner's EnhanceAttr and records the resulting
 * difference in equipAttr, and GetOff removes the affix targets and subtracts both again. Damage
 * and bonus helpers read the current hero's stats. The string helpers build localized labels and
 * tooltip text, and InitEquipInfo rebuilds the display name from base, affix or rare-name records
 * for the active language.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class EquipAttribute : BaseAttribute
{
    /// <summary>
    /// Skipped by both serializers; it must be set before PutOn or GetOff can change anyone's
    /// attributes, since both skip that work when it is null.
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    public Actor owner = null;
    public int id = 0;
    public int userEquipId = 0;
    public string name = string.Empty;
    public string spriteName = "slot_bg_none";
    public string detail = string.Empty;
    public string prefabName = string.Empty;
    public int qualityLevel = 0;
    public EquipQuality quality = EquipQuality.eNormal;
    public EquipType type = EquipType.eOffensive;
    public EquipSlot slot = EquipSlot.eHead;
    /// <summary>
    /// Slot the item currently occupies, which can differ from slot; IsfitRequire checks it against
    /// the hero's help-hand setting.
    /// </summary>
    public EquipSlot curEquipedSlot = EquipSlot.eHead;
    public WeaponByHand weaponByHand = WeaponByHand.eSingle;
    public AttackRange attackRange = AttackRange.eClose;
    public AttackMode attackMode = AttackMode.ePhysicalAttack;
    public MagicType magicType = MagicType.eFire;
    public EquipClassType classType = EquipClassType.eSimple;
    public EquipSubType subType = EquipSubType.eRing;
    /// <summary>
    /// A normal GetOff clears isEquiped and a forced one clears isValid instead; PutOn sets isPutOn
    /// and isValid but leaves isEquiped as it is.
    /// </summary>
    public bool isEquiped = false;
    public bool isBackup = false;
    public bool isPutOn = false;
    public bool isValid = false;
    public bool isEnSetToNormal = true;
    public int requiredLevel = 0;
    public int requiredStrength = 0;
    public int requiredDex = 0;
    public int requiredIntelligence = 0;
    public int magicPrefixId = 0;
    public int magicSuffixId = 0;
    public int rareEquipNameId = 0;
    public int rareAffixId = 0;
    /// <summary>
    /// Sell value cached by GetPrice; zero or less means it has not been computed yet.
    /// </summary>
    public int totalPrice = 0;
    public List<EquipPrefixAttribute> prefixList = new List<EquipPrefixAttribute>();
    public List<EquipSuffixAttribute> suffixList = new List<EquipSuffixAttribute>();
    /// <summary>
    /// Affix skills created by PutOn and discarded by GetOff.
    /// </summary>
    protected List<AffixSkillBase> affixSkillList = new List<AffixSkillBase>();
	/// <summary>
	/// Change in the owner's EnhanceAttr measured on the first PutOn; it is computed once and
	/// reused by later PutOn and GetOff calls.
	/// </summary>
	protected BaseAttribute equipAttr = null;
    /// <summary>
    /// Per-point multipliers from hero stats to the bonus in GetAttrBonus; being static, a change
    /// applies to every item.
    /// </summary>
    public static int STR_2_PHY_CLOSE = 1;
    public static int DEX_2_PHY_REMOTE = 1;
    public static int INTL_2_MAG_REMOTE = 1;

    public BaseAttribute AllAttr
    {
        get
        {
            return equipAttr;
        }
    }
	
	/// <summary>
	/// True only for a two-handed item whose slot is the main hand.
	/// </summary>
	public bool isDoubleWeapon
	{
		get
		{
			return slot == EquipSlot.eMainHand && weaponByHand == WeaponByHand.eTwoHanded;
		}
	}
	
	public override BaseAttribute GenerateFinal(bool isCheckMin = true, bool isCheckMax = true)
	{
        // Both bounds become the same number: for maxDEF 10, extAttr.armor 2 and armorRate 0.25,
        // (10 + 2) × 1.25 = 15, so minDEF = maxDEF = 15. Because maxDEF is overwritten, calling
        // this again starts from the new value.
        minDEF = maxDEF = Mathf.CeilToInt((maxDEF + extAttr.armor) * (1.0f + extAttr.armorRate));
		return base.GenerateFinal(isCheckMin, isCheckMax);
	}

    /// <summary>
    /// Scales a base attack by the current hero's Strength for close range or Dex for remote range,
    /// as a percentage on top of 100 in integer math: atk 20 with Strength 30 gives 20 × 130 / 100
    /// = 26, and atk 7 with Strength 15 gives 805 / 100 = 8. With no current hero or another range
    /// it returns 0, not atk.
    /// </summary>
    protected int AtkPlus(int atk)
    {
        int plus = 0;

        Hero h = Hero.GetCurHero();

        if (h)
        {
            if (attackRange == AttackRange.eClose)
            {
                plus = atk * (h.Strength + 100) / 100;
            }
            else if (attackRange == AttackRange.eRemote)
            {
                plus = atk * (h.Dex + 100) / 100;
            }
        }

        return plus;
    }
    
	public int GetATK()
	{
        // Random.Range with ints excludes the upper bound, so the +1 lets maxATK itself be rolled.
        return AtkPlus(UnityEngine.Random.Range(minATK, maxATK + 1));
	}
	
	public int GetMinATK()
	{
        return AtkPlus(minATK);
	}
	
	public int GetMaxATK()
	{
        return AtkPlus(maxATK);
	}
	
	public int GetDEF()
	{
		// The +1 makes maxDEF reachable, as Random.Range with ints excludes its upper bound.
		return UnityEngine.Random.Range(minDEF, maxDEF + 1);
	}
	
	/// <summary>
	/// Picks one stat by attack mode and range: physical close uses Strength, physical remote uses
	/// Dex, and magic uses Intelligence at any range, each times its static factor. The product is
	/// scaled by GameData.equipBonusFactor and rounded up, so Dex 40 with factor 1 and
	/// equipBonusFactor 0.5 gives 20; no current hero gives 0.
	/// </summary>
	public int GetAttrBonus()
	{
		int bonus = 0;
		Hero h = Hero.GetCurHero();
		
		if (h)
		{
			if (attackRange == AttackRange.eClose && attackMode == AttackMode.ePhysicalAttack)
			{
				bonus = h.Strength * STR_2_PHY_CLOSE;
			}
			else if (attackRange == AttackRange.eRemote && attackMode == AttackMode.ePhysicalAttack)
			{
				bonus = h.Dex * DEX_2_PHY_REMOTE;
			}
			else if (attackMode == AttackMode.eMagicAttack)
			{
				bonus = h.Intelligence * INTL_2_MAG_REMOTE;
			}
		}

		return Mathf.CeilToInt(bonus * GameData.equipBonusFactor);
	}

    /// <summary>
    /// 卖出商品获得钱数
    /// </summary>
    /// <returns></returns>
    public int GetPrice()
    {
        // The value is computed once and cached; a total of zero or less is recomputed on the next
        // call. Null entries in either affix list are skipped.
        if (totalPrice <= 0)
        {
            totalPrice += price;
            if (prefixList != null && prefixList.Count > 0)
            {
                for (int i = 0; i < prefixList.Count; i++)
                {
                    EquipPrefixAttribute prefix = prefixList[i];
                    if (prefix == null)
                    {
                        continue;
                    }
                    totalPrice += prefix.price;
                }
            }
            if (suffixList != null && suffixList.Count > 0)
            {
                for (int i = 0; i < suffixList.Count; i++)
                {
                    EquipSuffixAttribute suffix = suffixList[i];
                    if (suffix == null)
                    {
                        continue;
                    }
                    totalPrice += suffix.price;
                }
            }

            // Magic items are worth 1.5 times, truncated, and rare items 3 times; other qualities
            // keep the plain sum. Example: price 100 plus a prefix of 20 and a suffix of 30 gives
            // 150, which a magic item turns into 225.
            switch (quality)
            {
                case EquipQuality.eMagic:
                    totalPrice = (int)(totalPrice * 1.5f);
                    break;
                case EquipQuality.eRare:
                    totalPrice = totalPrice * 3;
                    break;
            }
        }

        return totalPrice;
    }

    /// <summary>
    /// 显示的商品价格
    /// </summary>
    /// <returns></returns>
    public int GetSalePrice()
    {
        // Five times the sell value, so a sell value of 225 shows as 1125.
        return GetPrice() * 5;
    }

    public void PutOn(bool isRefresh = true,bool isForce = false)
	{
        // Without isForce the call does nothing if the item is already on or the current hero
        // fails IsfitRequire; with isForce both checks are skipped.
        if (!isForce)
        {
            if (isPutOn || !IsfitRequire(Hero.GetCurHero()))
            {
                return;
            }
        }

        // These flags are set even when there is no owner, in which case nothing else happens.
        isPutOn = true;
        isValid = true;
        if (owner != null)
        {
            owner.CheckIsTwoOffensiveEquips();

            BaseAttribute oldAttrTmp = null;

            // Only on the first PutOn is a copy of the owner's EnhanceAttr taken, to measure this
            // item's effect further down.
            if (equipAttr == null)
            {
                oldAttrTmp = (BaseAttribute)owner.EnhanceAttr.DeepClone();
            }

            // Each prefix and suffix whose type its factory knows becomes an affix skill owned by
            // owner, targeting owner when marked isTargetSelf; null entries and unknown types are
            // skipped.
            if (prefixList != null && prefixList.Count > 0)
            {
                for (int i = 0; i < prefixList.Count; i++)
                {
                    EquipPrefixAttribute prefix = prefixList[i];
                    if (prefix == null)
                    {
                        continue;
                    }
                    AffixSkillBase affix = EquipPrefixFactory.GenerateByType(prefix.type);
                    if (affix != null)
                    {
                        affix.SetAffixAttr(EquipPrefixAttribute.GenerateTo(prefix));
                        affix.SetOwner(owner);
                        if (affix.isTargetSelf)
                        {
                            affix.SetTarget(owner);
                        }
                        affixSkillList.Add(affix);
                    }
                }
            }

            if (suffixList != null && suffixList.Count > 0)
            {
                for (int i = 0; i < suffixList.Count; i++)
                {
                    EquipSuffixAttribute suffix = suffixList[i];
                    if (suffix == null)
                    {
                        continue;
                    }
                    AffixSkillBase affix = EquipSuffixFactory.GenerateByType(suffix.type);
                    if (affix != null)
                    {
                        affix.SetAffixAttr(EquipSuffixAttribute.GenerateTo(suffix));
                        affix.SetOwner(owner);
                        if (affix.isTargetSelf)
                        {
                            affix.SetTarget(owner);
                        }
                        affixSkillList.Add(affix);
                    }
                }
            }

            // Every affix in the owner's equipReplaceAffixList runs AutoWork again after this
            // item's affixes are set up; GetOff does the same after removing them.
            for (int i = 0; i < owner.equipReplaceAffixList.Count; i++)
            {
                AffixSkillBase affix = owner.equipReplaceAffixList[i];
                if (affix != null)
                {
                    affix.AutoWork();
                }
            }

            owner.EnhanceAttr.AddVal(this);

            // The snapshot is the owner's EnhanceAttr after the steps above minus the copy taken
            // before them, so it holds everything this PutOn changed; later calls reuse it instead
            // of measuring again.
            if (equipAttr == null)
            {
                equipAttr = (BaseAttribute)owner.EnhanceAttr.DeepClone();
                equipAttr.SubVal(oldAttrTmp);
            }

            // EquipEnhanceAttr receives the stored difference, which GetOff subtracts again.
            owner.EquipEnhanceAttr.AddVal(equipAttr);

            // With isRefresh false the owner's InitAttr is not called, so the caller has to
            // refresh the owner afterwards.
            if (isRefresh)
            {
                owner.InitAttr();
            }
        }
	}
	
	public void GetOff(bool isRefresh = true, bool isForce = false)
	{
		// Nothing happens unless the item is currently on, so a second GetOff has no effect.
		if (!isPutOn)
		{
			return;
		}
        isPutOn = false;
        // A normal removal marks the item as no longer equipped, while a forced one keeps
        // isEquiped and marks it invalid instead.
        if (!isForce)
        {
            isEquiped = false;
        }
        else
        {
            isValid = false;
        }

		if (owner != null) 
		{
            owner.CheckIsTwoOffensiveEquips();
            // Each affix skill's target is removed before the list is emptied; the next PutOn
            // builds fresh ones.
            if (affixSkillList != null && affixSkillList.Count > 0)
            {
                for (int i = 0; i < affixSkillList.Count; i++)
                {
                    AffixSkillBase affix = affixSkillList[i];
                    if (affix != null)
                    {
                        affix.RemoveTarget();
                    }
                }
            }

            affixSkillList.Clear();

			for (int i = 0; i < owner.equipReplaceAffixList.Count; i++)
			{
				AffixSkillBase affix = owner.equipReplaceAffixList[i];
				if (affix != null)
				{
                    affix.AutoWork();
				}
			}

			// Mirrors PutOn: the item is subtracted from EnhanceAttr and the stored snapshot from
			// EquipEnhanceAttr, and equipAttr is kept for the next PutOn.
			owner.EnhanceAttr.SubVal(this);
			owner.EquipEnhanceAttr.SubVal(equipAttr);

            if (isRefresh)
            {
                owner.InitAttr();
            }

			return;
		}
	}

    #region string获取函数接口
    protected string GetEquipSubTypeName(EquipSubType type)
    {
        // Starts from the unknown label, so any subtype without a case returns it.
        string name = GameData.localizationMap[LocalizationType.eUnknow];

        switch (type)
        {
            case EquipSubType.eSword:
                name = GameData.localizationMap[LocalizationType.eEquipSword];
                break;
            case EquipSubType.eBow:
                name = GameData.localizationMap[LocalizationType.eEquipBow];
                break;
            case EquipSubType.eCbow:
                name = GameData.localizationMap[LocalizationType.eEquipCbow];
                break;
            case EquipSubType.eAxe:
                name = GameData.localizationMap[LocalizationType.eEquipAxe];
                break;
            case EquipSubType.eMace:
                name = GameData.localizationMap[LocalizationType.eEquipMace];
                break;
            case EquipSubType.eClaw:
                name = GameData.localizationMap[LocalizationType.eEquipClaw];
                break;
            case EquipSubType.eWand:
                name = GameData.localizationMap[LocalizationType.eEquipWand];
                break;
            case EquipSubType.eDag:
                name = GameData.localizationMap[LocalizationType.eEquipDag];
                break;
            case EquipSubType.eRod:
                name = GameData.localizationMap[LocalizationType.eEquipRod];
                break;
            case EquipSubType.eImplement:
                name = GameData.localizationMap[LocalizationType.eEquipImplement];
                break;
            case EquipSubType.eHelmet:
                name = GameData.localizationMap[LocalizationType.eEquipHelmet];
                break;
            case EquipSubType.eCoat:
                name = GameData.localizationMap[LocalizationType.eEquipCoat];
                break;
            case EquipSubType.eGlove:
                name = GameData.localizationMap[LocalizationType.eEquipGlove];
                break;
            case EquipSubType.eShoe:
                name = GameData.localizationMap[LocalizationType.eEquipShoe];
                break;
            case EquipSubType.eWaistBand:
                name = GameData.localizationMap[LocalizationType.eEquipWaistBand];
                break;
            case EquipSubType.eShield:
                name = GameData.localizationMap[LocalizationType.eEquipShield];
                break;
            case EquipSubType.eRing:
                name = GameData.localizationMap[LocalizationType.eEquipRing];
                break;
            case EquipSubType.eNecklace:
                name = GameData.localizationMap[LocalizationType.eEquipNecklace];
                break;
            case EquipSubType.eAmulet:
                name = GameData.localizationMap[LocalizationType.eEquipAmulet];
                break;
            default:
                break;
        }

        return name;
    }

    protected string GetMagicTypeName(MagicType type)
    {
        // Types without a case fall back to the unknown label.
        string name = GameData.localizationMap[LocalizationType.eUnknow];

        switch (type)
        {
            case MagicType.eFire:
                name = GameData.localizationMap[LocalizationType.eMagicFire];
                break;
            case MagicType.eFrost:
                name = GameData.localizationMap[LocalizationType.eMagicFrost];
                break;
            case MagicType.eThunder:
                name = GameData.localizationMap[LocalizationType.eMagicThunder];
                break;
            case MagicType.ePoison:
                name = GameData.localizationMap[LocalizationType.eMagicPoison];
                break;
            default:
                break;
        }

        return name;
    }

    /// <summary>
    /// Zero and positive values get "+"; negative values get no sign since their text already
    /// begins with a minus.
    /// </summary>
    protected string GetSign(float val)
    {
        if (val < 0)
        {
            return string.Empty;
        }
        return "+";
    }

    /// <summary>
    /// Chooses the number placed in the affix text: the trigger rate as a whole percent when above
    /// zero, else the target count when above zero, else maxVal as a percent when strictly between
    /// -1 and 1, else maxVal as is. So maxVal 0.15 shows as "15%" and maxVal 12 as "12"; the result
    /// fills the {0} placeholder of affixDetail.
    /// </summary>
    protected string GetAffixDetailString(AffixBaseAttribute affix)
    {
        string maxValStr = affix.maxVal.ToString();
        if (affix.triggerRate > 0f)
        {
            maxValStr = string.Format("{0:0%}", affix.triggerRate);
        }
        else if (affix.targetNum > 0)
        {
            maxValStr = affix.targetNum.ToString();
        }
        else if (affix.maxVal < 1f && affix.maxVal > -1f)
        {
            maxValStr = string.Format("{0:0%}", affix.maxVal);
        }

        if (isEnSetToNormal)
        {
            return string.Format(affix.affixDetail, maxValStr);
        }
        return string.Format(affix.affixDetail, maxValStr);
    }

    /// <summary>
    /// Builds the tooltip line by line; a stat line is left out when its value is zero, rate lines
    /// show a whole percent, and the order is requirement lines, flat stats, rates, prefix lines,
    /// suffix lines and then the detail text. The current hero must exist when this is called, as h
    /// is read directly.
    /// </summary>
    public string GetContentString()
    {
        Hero h = Hero.GetCurHero();

        string str = strength == 0 ? string.Empty : GetSign(strength) + strength + " " + GameData.localizationMap[LocalizationType.eStrength] + "\n";
        string dexStr = dex == 0 ? string.Empty : GetSign(dex) + dex + " " + GameData.localizationMap[LocalizationType.eDex] + "\n";
        string inlStr = intelligence == 0 ? string.Empty : GetSign(intelligence) + intelligence + " " + GameData.localizationMap[LocalizationType.eIntelligence] + "\n";
        string staStr = stamina == 0 ? string.Empty : GetSign(stamina) + stamina + " " + GameData.localizationMap[LocalizationType.eStamina] + "\n";
        string healthStr = hp == 0 ? string.Empty : GetSign(hp) + hp + " " + GameData.localizationMap[LocalizationType.eHP] + "\n";
        string magicStr = magic == 0 ? string.Empty : GetSign(magic) + magic + " " + GameData.localizationMap[LocalizationType.eMP] + "\n";
        string mfvStr = extAttr.mf == 0 ? string.Empty : GetSign(extAttr.mf) + extAttr.mf + " " + GameData.localizationMap[LocalizationType.eMF] + "\n";
        //以下是一下比例操作
        string hpStr = extAttr.hpRate == 0f ? string.Empty : GetSign(extAttr.hpRate) + string.Format("{0:0%} ", extAttr.hpRate) + GameData.localizationMap[LocalizationType.eHP] + "\n";
        string dexRStr = extAttr.dexRate == 0f ? string.Empty : GetSign(extAttr.dexRate) + string.Format("{0:0%} ", extAttr.dexRate) + GameData.localizationMap[LocalizationType.eDex] + "\n";
        string strRStr = extAttr.strengthRate == 0f ? string.Empty : GetSign(extAttr.strengthRate) + string.Format("{0:0%} ", extAttr.strengthRate) + GameData.localizationMap[LocalizationType.eStrength] + "\n";
        string mpStr = extAttr.mpRate == 0f ? string.Empty : GetSign(extAttr.mpRate) + string.Format("{0:0%} ", extAttr.mpRate) + GameData.localizationMap[LocalizationType.eMP] + "\n";
        string staRStr = extAttr.staminaRate == 0f ? string.Empty : GetSign(extAttr.staminaRate) + string.Format("{0:0%} ", extAttr.staminaRate) + GameData.localizationMap[LocalizationType.eStamina] + "\n";
        string intlRStr = extAttr.intelligenceRate == 0f ? string.Empty : GetSign(extAttr.intelligenceRate) + string.Format("{0:0%} ", extAttr.intelligenceRate) + GameData.localizationMap[LocalizationType.eIntelligence] + "\n";
        string blkRStr = extAttr.blkRate == 0f ? string.Empty : GetSign(extAttr.blkRate) + string.Format("{0:0%} ", extAttr.blkRate) + GameData.localizationMap[LocalizationType.eBlock] + "\n";
        string atkRStr = extAttr.atkRate == 0f ? string.Empty : GetSign(extAttr.atkRate) + string.Format("{0:0%} ", extAttr.atkRate) + GameData.localizationMap[LocalizationType.eATK] + "\n";
        string arRStr = extAttr.armorRate == 0f ? string.Empty : GetSign(extAttr.armorRate) + string.Format("{0:0%} ", extAttr.armorRate) + GameData.localizationMap[LocalizationType.eArmor] + "\n";
        string criStr = extAttr.criticalAtkRate == 0f ? string.Empty : GetSign(extAttr.criticalAtkRate) + string.Format("{0:0%} ", extAttr.criticalAtkRate) + GameData.localizationMap[LocalizationType.eCritical] + "\n";
        string hitStr = extAttr.hitRate == 0f ? string.Empty : GetSign(extAttr.hitRate) + string.Format("{0:0%} ", extAttr.hitRate) + GameData.localizationMap[LocalizationType.eHit] + "\n";
        string dodgeStr = extAttr.dodgeRate == 0f ? string.Empty : GetSign(extAttr.dodgeRate) + string.Format("{0:0%} ", extAttr.dodgeRate) + GameData.localizationMap[LocalizationType.eDodge] + "\n";
        string resistStr = extAttr.resistRate == 0f ? string.Empty : GetSign(extAttr.resistRate) + string.Format("{0:0%} ", extAttr.resistRate) + GameData.localizationMap[LocalizationType.eResist] + "\n";
        //以上是一下比例操作
        string prefixStr = string.Empty;
        string suffixStr = string.Empty;
        foreach (EquipPrefixAttribute prefix in prefixList)
        {
            prefixStr += GetAffixDetailString(EquipPrefixAttribute.GenerateTo(prefix)) + "\n";
        }

        foreach (EquipSuffixAttribute suffix in suffixList)
        {
            suffixStr += GetAffixDetailString(EquipSuffixAttribute.GenerateTo(suffix)) + "\n";
        }

        // The detail is wrapped in the "[ffb30e]" color tag closed by "[-]"; an empty detail adds
        // nothing.
        string equipDetail = string.IsNullOrEmpty(GetMutiLanguageEquipDetail()) ? string.Empty : "[ffb30e]" + GetMutiLanguageEquipDetail() + "[-]\n";

        //排除显示大于需求的类型
        string reqStrengthStr = string.Empty;
        // Only requirements the hero does not meet get a line, and all of them sit inside the
        // "[FF0000]" tag.
        if (h.Strength < requiredStrength)
        {
            reqStrengthStr = GameData.localizationMap[LocalizationType.eRequireStr] + " " + GameData.localizationMap[LocalizationType.eStrength] + " : " + requiredStrength + "\n";
        }
        string reqIntStr = string.Empty;
        if (h.Intelligence < requiredIntelligence)
        {
            reqIntStr = GameData.localizationMap[LocalizationType.eRequireStr] + " " + GameData.localizationMap[LocalizationType.eIntelligence] + " : " + requiredIntelligence + "\n";
        }
        string reqDexStr = string.Empty;
        if (h.Dex < requiredDex)
        {
            reqDexStr = GameData.localizationMap[LocalizationType.eRequireStr] + " " + GameData.localizationMap[LocalizationType.eDex] + " : " + requiredDex + "\n";
        }

        string textColor = "[FF0000]";
        return textColor + reqStrengthStr + reqIntStr + reqDexStr + "[-]" + str + dexStr + inlStr + staStr + healthStr + magicStr + mfvStr + hpStr + mpStr + strRStr +
                        dexRStr + intlRStr + staRStr + atkRStr + arRStr + blkRStr + criStr + hitStr + dodgeStr + resistStr + prefixStr + suffixStr + equipDetail;
    }

    public string GetMutiLanguageEquipName()
    {
        return name;
    }

    public string GetMutiLanguageEquipDetail()
    {
        return detail;
    }

    public string GetAttackRangeStr()
    {
        // Only main-hand items get a range label; every other slot returns an empty string.
        if (slot == EquipSlot.eMainHand)
        {
            if (attackRange == AttackRange.eClose)
            {
                return Localization.Get("cm_attack_close");
            }
            else if (attackRange == AttackRange.eRemote)
            {
                return Localization.Get("cm_attack_remote");
            }
            else
            {
                return Localization.Get("cm_unknow");
            }
        }

        return string.Empty;
    }

    public string GetEquipSlotStr()
    {
        string str = string.Empty;

        if (weaponByHand == WeaponByHand.eTwoHanded)
        {
            str = GameData.localizationMap[LocalizationType.eTwoHand];
        }
        else
        {
            // The array holds thirteen labels indexed by the slot's integer value, so its order
            // has to follow the EquipSlot values.
            string[] slotNameArray = { Localization.Get("cm_unknow"), Localization.Get("cm_slot_head"), Localization.Get("cm_slot_hand"),
                                     Localization.Get("cm_slot_chest"), Localization.Get("cm_slot_ring"), Localization.Get("cm_one_hand"),
                                     Localization.Get("cm_slot_main_hand"), Localization.Get("cm_slot_waist"), Localization.Get("cm_slot_help_hand") , Localization.Get("cm_slot_rune"), Localization.Get("cm_slot_shoes"), Localization.Get("cm_slot_necklace"), Localization.Get("cm_unknow") };
            str = slotNameArray[(int)slot];
        }

        return str;
    }

    public string GetAttackTypeSprite()
    {
        // Non-offensive items always use "armor_bg"; offensive items whose mode is neither
        // physical nor magic get "none".
        if (type == EquipType.eOffensive)
        {
            if (attackMode == AttackMode.ePhysicalAttack)
            {
                if (attackRange == AttackRange.eClose)
                {
                    return "attackTypePhysicClose";
                }
                else
                {
                    return "attackTypePhysicRemote";
                }
            }
            else if (attackMode == AttackMode.eMagicAttack)
            {
                if (attackRange == AttackRange.eClose)
                {
                    return "attackTypeMagicClose";
                }
                else
                {
                    return "attackTypeMagicRemote";
                }
            }
            else
            {
                return "none";
            }
        }
        else
        {
            return "armor_bg";
        }
    }

    public string GetAttackArmorStr()
    {
        if (type == EquipType.eOffensive)
        {
            // Shows the upper bound only, and "0" when both bounds are zero.
            return (minATK == 0 && maxATK == 0) ? "0" : maxATK.ToString();
        }
        else
        {
            return (minDEF == 0 && maxDEF == 0) ? "0" : maxDEF.ToString();
        }
    }

    public string GetSkillStr()
    {
        return string.Empty;
    }

    //判断是否符合装备的要求
    public bool IsfitRequire(Hero hero)
    {
        // Stats are compared with the hero's totals from GetTotalAttrVal and the level with
        // hero.level; a requirement equal to the hero's value passes. An item whose curEquipedSlot
        // is the help hand also needs isHelpSlotEnabled.
        EquipAttribute heroAttr = hero.GetTotalAttrVal(AttrOperateAction.eGetAll);
        if (curEquipedSlot == EquipSlot.eHelpHand && !hero.isHelpSlotEnabled)
        {
            return false;
        }
        if ((requiredLevel > hero.level || requiredStrength > heroAttr.strength || requiredIntelligence > heroAttr.intelligence || requiredDex > heroAttr.dex))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Restores name from GameData.equipBaseMap by id, and detail only when it is already
    /// non-empty, then builds the display name for magic and rare items and refreshes each affix
    /// text from its database record.
    /// </summary>
    public void InitEquipInfo()
    {
        name = GameData.equipBaseMap[id].name;
        
        if(detail != null && detail.Length > 0)
        {
             detail = GameData.equipBaseMap[id].detail;
        }
        
        if (quality == EquipQuality.eMagic)
        {
            bool isAddSpace = false;
            EquipSuffixAttribute suffix = null;
            // The suffix is added before the prefix. For Chinese and Japanese both go in front
            // without spaces, giving prefix, suffix, base name; in other languages besides
            // Russian, "Sword" with suffix "of Fire" and prefix "Sharp" becomes "Sword of Fire"
            // and then "Sharp Sword of Fire".
            suffix = DbObjectBase<EquipSuffixAttribute>.GetDataById(magicSuffixId);
            if (suffix != null)
            {
                suffix.affixName = GameData.localizationDBMap[suffix.affixName];

                if (GameData.CheckCurrentLanguage(LanguageType.eChs) || GameData.CheckCurrentLanguage(LanguageType.eJap))
                {
                    //日文取代中文
                    name = suffix.affixName + name;
                }
                else
                {
                    name = name + " " + suffix.affixName;
                }
                isAddSpace = true;
            }

            EquipPrefixAttribute prefix = null;
            prefix = DbObjectBase<EquipPrefixAttribute>.GetDataById(magicPrefixId);
            if (prefix != null)
            {
                prefix.affixName = GameData.localizationDBMap[prefix.affixName];

                if (GameData.CheckCurrentLanguage(LanguageType.eChs) || GameData.CheckCurrentLanguage(LanguageType.eJap))
                {
                    //日文取代中文
                    name = prefix.affixName + name;
                }
                else if(GameData.CheckCurrentLanguage(LanguageType.eRus))
                {
                    // For Russian the prefix is appended after the name, joined by " и " when a
                    // suffix was already added and by a space otherwise.
                    if (isAddSpace)
                    {//俄文
                        name = name + " и " + prefix.affixName;
                    }
                    else
                    {
                        name = name + " " + prefix.affixName;
                    }
                }
                else
                {
                    //英文
                    name = prefix.affixName + " " + name;
                }
            }
        }
        else if (quality == EquipQuality.eRare)
        {
            // Rare names join the two looked-up records: with no space for Chinese and Japanese,
            // equipment name first for Russian, and affix name first otherwise.
            RareEquipPrefixNameAttribute affixName = DbObjectBase<RareEquipPrefixNameAttribute>.GetDataById(rareAffixId);
            RareEquipNameAttribute equipName = DbObjectBase<RareEquipNameAttribute>.GetDataById(rareEquipNameId);
            affixName.name = GameData.localizationDBMap[affixName.name];
            equipName.name = GameData.localizationDBMap[equipName.name];

            if (GameData.CheckCurrentLanguage(LanguageType.eChs) || GameData.CheckCurrentLanguage(LanguageType.eJap))
            {
                name = affixName.name + equipName.name;
            }
            else if (GameData.CheckCurrentLanguage(LanguageType.eRus))
            {
                name = equipName.name + " " + affixName.name;
            }
            else
            {
                name = affixName.name + " " + equipName.name;
            }
        }

        // Each affix text is taken from the database record with the same id and localized;
        // entries with no record keep their current text.
        for (int i = 0; i < prefixList.Count; i++)
        {
            EquipPrefixAttribute data = DbObjectBase<EquipPrefixAttribute>.GetDataById(prefixList[i].id);
            if (data != null)
            {
                prefixList[i].affixDetail = GameData.localizationDBMap[data.affixDetail];
            }
        }

        for (int i = 0; i < suffixList.Count; i++)
        {
            EquipSuffixAttribute data = DbObjectBase<EquipSuffixAttribute>.GetDataById(suffixList[i].id);
            if (data != null)
            {
                suffixList[i].affixDetail = GameData.localizationDBMap[data.affixDetail];
            }
        }
    }
    #endregion
}
