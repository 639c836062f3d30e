/*
 * Fills the hero status tooltip from the current hero each time it opens: god-skill tattoo
 * buttons, buff and debuff icons, health, magic, armor, experience, stat lines and weapon attack
 * numbers. Begin does the refresh after the base class has shown the panel and mask. The tattoo,
 * buff and debuff buttons all write into the one detailLabel, so the Select property keeps at most
 * one of them highlighted, calling UnSelect on the old button before Select on the new one. After
 * filling, Begin clears the selection and, if a buff or debuff icon was clicked elsewhere, calls
 * OnClick on the matching icon here. End forgets that remembered click.
 */
using UnityEngine;
using System;

public class CommonTooltipHeroStatus : CommonTooltipPanelBase
{
    public UILabel hpLabel;
    public UILabel mpLabel;
    public UILabel expLabel;
    public UIProgressBar expBar;
    public UILabel godNameLabel;
    public UILabel criticalLabel;
    public UILabel strengthLabel;
    public UILabel blockLabel;
    public UILabel dexLabel;
    public UILabel dodgeLabel;
    public UILabel intelligenceLabel;
    public UILabel staminaLabel;
    public UILabel armorLabel;
    public UILabel resistLabel;
    public UILabel hitLabel;
    public UISprite mainHandTypeSprite;
    public UILabel mainHandNumberLabel;
    public UISprite helpHandTypeSprite;
    public UILabel helpHandNumberLabel;
    public UILabel detailLabel;
    public CommonTooltipHeroStatusTattoo[] tattooButtons;
    public CommonTooltipHeroStatusBuff[] buffIcons;
    public CommonTooltipHeroStatusDebuff[] debuffIcons;
    /// <summary>
    /// The button whose text currently fills detailLabel; null when nothing is highlighted.
    /// </summary>
    private HeroStatusPanelSelectButton mSelect;

    public HeroStatusPanelSelectButton Select
    {
        get
        {
            return mSelect;
        }
        set
        {
            // Assigning the button that is already selected does nothing, so UnSelect and Select
            // are not run again on it.
            if (this.mSelect != value)
            {
                if (this.mSelect != null)
                {
                    this.mSelect.UnSelect();
                }
                this.mSelect = value;
                if (value != null)
                {
                    value.Select();
                }
            }

        }
    }

    protected override void Begin()
    {
        base.Begin();
        // One tattoo button per learned god skill, in list order; buttons past the skill count are
        // hidden, and skills past the button count are not shown.
        for (int i = 0; i < tattooButtons.Length; i++)
        {
            if (i < Hero.GetCurHero().godLearnedSkillList.Count)
            {
                tattooButtons[i].gameObject.SetActive(true);
                tattooButtons[i].iconSprite.spriteName = Hero.GetCurHero().godLearnedSkillList[i].godBuff.iconName;
                tattooButtons[i].Attr = Hero.GetCurHero().godLearnedSkillList[i].godBuff;
            }
            else
            {
                tattooButtons[i].gameObject.SetActive(false);
            }
        }

        // One buff icon per key of buffCountMap, in the dictionary's enumeration order.
        int index = 0;
        var buffDict = BuffManagerBase.GetInstance().buffCountMap;
        foreach (var buffType in buffDict.Keys)
        {
            buffIcons[index].gameObject.SetActive(true);
            buffIcons[index].state = buffType;
            buffIcons[index].iconSprite.spriteName = BuffIcon.GetBuffSpriteNameByType(buffType);
            index++;
            // Checked after the increment so the loop stops as soon as the last icon has been
            // filled, even if more buff types remain.
            if (index >= buffIcons.Length)
            {
                break;
            }
        }
        // Hides every icon that got no buff; with an empty map index is still 0, so all icons are
        // hidden.
        for (int i = index; i < buffIcons.Length; i++)
        {
            buffIcons[i].gameObject.SetActive(false);
        }

        // Same fill-then-hide pass as above, for debuffs and their own icon array.
        index = 0;
        var debuffDict = BuffManagerBase.GetInstance().deBuffCountMap;
        foreach (var debuffType in debuffDict.Keys)
        {
            debuffIcons[index].gameObject.SetActive(true);
            debuffIcons[index].state = debuffType;
            debuffIcons[index].iconSprite.spriteName = DebuffIcon.GetDebuffSpriteNameByType(debuffType);
            index++;
            if (index >= debuffIcons.Length)
            {
                break;
            }
        }
        for (int i = index; i < debuffIcons.Length; i++)
        {
            debuffIcons[i].gameObject.SetActive(false);
        }

        var hero = Hero.GetCurHero();
        // Cleared so text from a previous opening does not stay until a button is selected again.
        detailLabel.text = null;
        var baseAttr = hero.GetTotalAttrVal(AttrOperateAction.eGetBase);
        var enhanceAttr = hero.GetTotalAttrVal(AttrOperateAction.eGetEnhance);
        var totalAttr = hero.GetTotalAttrVal(AttrOperateAction.eGetAll);
        hpLabel.text = hero.FinalAttr.hp + "/" + hero.MaxAttr.GetFullHp();
        mpLabel.text = hero.FinalAttr.magic + "/" + hero.MaxAttr.GetFullMp();
        armorLabel.text = hero.CurArmor + "/" + hero.MaxArmor;
        // Experience is shown within the current level: exp 150, MinExp 100 and MaxExp 300 give
        // "50/200".
        expLabel.text = (hero.exp - hero.MinExp) + "/" + (hero.MaxExp - hero.MinExp);
        expBar.value = hero.GetCurExpRatio();
        godNameLabel.text = GodAttribute.curGod == null ? string.Empty : GodAttribute.curGod.name;
        // The "0%" format multiplies by 100 and rounds: base 0.05 and bonus 0.1 give "5%(+10%)".
        criticalLabel.text = string.Format("{0:0%}(+{1:0%})", baseAttr.extAttr.criticalAtkRate, enhanceAttr.extAttr.criticalAtkRate);
        // "+#;-#;+0" always shows a sign, so a bonus of 3 reads "+3", -2 reads "-2" and 0 reads
        // "+0", e.g. "10(+3)".
        strengthLabel.text = string.Format("{0}({1})", baseAttr.strength, enhanceAttr.strength.ToString("+#;-#;+0"));
        blockLabel.text = string.Format("{0:0%}(+{1:0%})", baseAttr.extAttr.blkRate, enhanceAttr.extAttr.blkRate);
        dexLabel.text = string.Format("{0}({1})", baseAttr.dex, enhanceAttr.dex.ToString("+#;-#;+0"));
        dodgeLabel.text = string.Format("{0:0%}(+{1:0%})", baseAttr.extAttr.dodgeRate, enhanceAttr.extAttr.dodgeRate);
        intelligenceLabel.text = string.Format("{0}({1})", baseAttr.intelligence, enhanceAttr.intelligence.ToString("+#;-#;+0"));
        staminaLabel.text = string.Format("{0}({1})", baseAttr.stamina, enhanceAttr.stamina.ToString("+#;-#;+0"));
        resistLabel.text = string.Format("{0:0%}(+{1:0%})", baseAttr.extAttr.resistRate, enhanceAttr.extAttr.resistRate);
        var mainhand = hero.equipList[(int)EquipSlot.eMainHand];
        // An empty main hand shows the physical close-range icon and a fixed "1(+0)".
        if (mainhand == null)
        {
            this.mainHandTypeSprite.spriteName = "attackTypePhysicClose";
            this.mainHandNumberLabel.text = "1(+0)";
        }
        else
        {
            this.mainHandTypeSprite.spriteName = GetAttackTypeSprite(mainhand.attackMode, mainhand.attackRange);
            this.mainHandNumberLabel.text = string.Format("{0}({1})", 
                hero.CalculateAtk(EquipSlot.eMainHand, true, AttrOperateAction.eGetBase), hero.CalculateAtk(EquipSlot.eMainHand, true, AttrOperateAction.eGetEnhance).ToString("+#;-#;+0"));
        }
        var help = hero.equipList[(int)EquipSlot.eHelpHand];
        // The off hand only counts when it holds an offensive item; then the hit label shows both
        // rates, e.g. "80%/70%", otherwise only the main rate and "0(+0)" for the attack.
        if (help != null && help.type == EquipType.eOffensive)
        {
            this.helpHandTypeSprite.spriteName = GetAttackTypeSprite(help.attackMode, help.attackRange);
            this.helpHandNumberLabel.text = string.Format("{0}({1})", 
                hero.CalculateAtk(EquipSlot.eHelpHand, true, AttrOperateAction.eGetBase), hero.CalculateAtk(EquipSlot.eHelpHand, true, AttrOperateAction.eGetEnhance).ToString("+#;-#;+0"));
            this.hitLabel.text = string.Format("{0:0%}/{1:0%}", totalAttr.extAttr.hitRate, totalAttr.extAttr.helpHandHitRate);
        }
        else
        {
            this.helpHandTypeSprite.spriteName = "attackTypePhysicClose";
            this.helpHandNumberLabel.text = "0(+0)";
            this.hitLabel.text = string.Format("{0:0%}", totalAttr.extAttr.hitRate);
        }

        // Unselects any button left highlighted from an earlier opening, which also blanks
        // detailLabel.
        Select = null;
        // isDebuff decides which icon array is searched; the first icon whose state matches gets
        // OnClick, and if none matches (for example more buff types than icons) nothing is
        // selected.
        if (BuffDebuffIconMono.currentClick != null)
        {
            if (BuffDebuffIconMono.currentClick.isDebuff == false)
            {
                for (int i = 0; i < buffIcons.Length; i++)
                {
                    if (buffIcons[i].state == BuffDebuffIconMono.currentClick.buffType)
                    {
                        buffIcons[i].OnClick();
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < debuffIcons.Length; i++)
                {
                    if (debuffIcons[i].state == BuffDebuffIconMono.currentClick.debuffType)
                    {
                        debuffIcons[i].OnClick();
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Any range other than close gives the remote icon; a mode that is neither physical nor magic
    /// falls back to the physical close icon.
    /// </summary>
    public string GetAttackTypeSprite(AttackMode attackMode, AttackRange attackRange)
    {
        if (attackMode == AttackMode.ePhysicalAttack)
        {
            if (attackRange == AttackRange.eClose)
                return "attackTypePhysicClose";
            return "attackTypePhysicRemote";
        }
        else if (attackMode == AttackMode.eMagicAttack)
        {
            if (attackRange == AttackRange.eClose)
                return "attackTypeMagicClose";
            return "attackTypeMagicRemote";
        }
        return "attackTypePhysicClose";
    }

    /// <summary>
    /// Left empty so a click on the background mask does not close this tooltip.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }

    protected override void End()
    {
        base.End();
        // Cleared so the next opening does not auto-select the same icon again.
        BuffDebuffIconMono.currentClick = null;
    }

    public void OnCloseBtnClick()
    {
        UnShow();
    }
}
