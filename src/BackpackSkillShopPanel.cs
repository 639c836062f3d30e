/*
 * Runs the skill shop. It fills its buttons with random learnable skills the hero has not learned,
 * shows details of the selected one, and teaches it for discounted gold. Init builds the list and
 * a random greeting only on its first run, through the static isInited flag; later opens clear the
 * selection and recheck learnability. Purchases use SkillUI for a free slot and the learning, and
 * the hero for the coins. While enabled the panel is registered with GameControl so joystick B
 * closes the backpack.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackpackSkillShopPanel : RSKPanel, IJoyStickPanel
{
    //UI
    public BackpackSkillButton[] saleList;

    public UILabel sayLabel;

    public GameObject detailObj;
    public UISprite detailSprite;
    public UILabel detailNameLabel;
    public UISprite detailDisableSprite;
    public UILabel detailLabel;
    public GameObject detailBtn;

    public UILabel priceLabel;
    public UILabel manaCostLabel;

    public UIButton learnBtn;

    BackpackSkillButton mSaleSelect;

    /// <summary>
    /// Moves the highlight to the new button and fills the detail pane, ellipsizing a long name or
    /// detail text and then showing the detail button; null hides the pane. The price label shows
    /// the discounted cost from GameData.GetOffPrice, and the learn button is enabled only if the
    /// skill can be learned and its learnCost fits the gold coins.
    /// </summary>
    public BackpackSkillButton SelectSale
    {
        get { return mSaleSelect; }
        set
        {
            if (mSaleSelect != null)
            {
                mSaleSelect.selectedSprite.gameObject.SetActive(false);
            }
            mSaleSelect = value;
            if (value != null)
            {
                value.selectedSprite.gameObject.SetActive(true);
                bool isDetailExist = false;
                detailObj.SetActive(true);
                detailSprite.spriteName = value.Attr.NormalSprite;
                detailNameLabel.text = value.Attr.skillName;
                if (detailNameLabel.text.Length > detailNameLabel.processedText.Length)
                {
                    isDetailExist = true;
                    detailNameLabel.SetDisplayTextWithElipsis();
                }
                detailLabel.text = value.Attr.GetDisplayDetail();
                detailDisableSprite.gameObject.SetActive(!value.Attr.IsCanBeLearned());
                if (detailLabel.text.Length > detailLabel.processedText.Length)
                {
                    isDetailExist = true;
                    detailLabel.SetDisplayTextWithElipsis();
                }
                detailBtn.gameObject.SetActive(isDetailExist);

                priceLabel.text = GameData.GetOffPrice(value.Attr.learnCost).ToString();
                manaCostLabel.text = value.Attr.mpCost.ToString();

                learnBtn.isEnabled = value.Attr.learnCost <= GameData.userProperty.goldCoins && value.Attr.IsCanBeLearned();
            }
            else
            {
                detailObj.SetActive(false);
            }
        }
    }

    public static bool isInited = false;
    public void Init()
    {
		gameObject.SetActive(true);
        if (!isInited)
        {
            isInited = true;
            RefreshList();
            InitSayLabel();
        }
        else
        {
            SelectSale = null;
            RefreshDisplay();
        }
    }

    private void RefreshDisplay()
    {
        for (int i = 0; i < saleList.Length; i++)
        {
            if (saleList[i].Attr != null)
            {
                saleList[i].RefreshDisplay();
            }
        }
    }

    /// <summary>
    /// Integer Random.Range excludes the upper bound, so the key ends in 1, 2 or 3.
    /// </summary>
    private void InitSayLabel()
    {
        sayLabel.text = Localization.Get("bp_skill_shop_say_" + Random.Range(1, 4));
    }

    /// <summary>
    /// Starts from HeroSkillTemplete's learnable list and drops skills already learned, plus the
    /// eCoinAtk skill unless the current god has type eGodOfGoblin. The walk runs backwards so
    /// removals do not skip entries.
    /// </summary>
    private void RefreshList()
    {
        SelectSale = null;

        List<HeroSkillAttribute> all = HeroSkillTemplete.GetLearnableSkillList();

        for (int i = all.Count - 1; i >= 0; i--)
        {
            HeroSkillAttribute attr = all[i];
            if (SkillUI.IsSkillLearned(attr.skillType))
            {
                all.Remove(attr);
            }
            else if (GodAttribute.curGod == null || GodAttribute.curGod.type != GodType.eGodOfGoblin)
            {
                if (attr.skillType == SkillType.eCoinAtk)
                {
                    all.Remove(attr);
                }
            }
        }

        // Each button takes a random remaining skill, which is then removed so none repeats. A
        // button is hidden once its index reaches the count of skills still left, a count that
        // drops by one per filled button.
        for (int i = 0; i < saleList.Length; i++)
        {
            if (i >= all.Count)
            {
                saleList[i].gameObject.SetActive(false);
                continue;
            }
            else
            {
                saleList[i].gameObject.SetActive(true);
            }
            BackpackSkillButton skill = saleList[i];
            int index = Random.Range(0, all.Count);
            skill.Attr = all[index];
            all.RemoveAt(index);
        }
    }

    #region button
    /// <summary>
    /// Checks in order that a button is selected, that its skill can be learned, and that SkillUI
    /// has a usable slot. It then takes the discounted price through Hero.curHero.PickUpCoin with a
    /// negative amount, and only if that returns true is the skill learned and the button cleared.
    /// Each failing check shows its own toast and plays the error sound, except a missing
    /// selection, which only plays the sound.
    /// </summary>
    public void OnBuyPropClick()
    {
        if (SelectSale != null)
        {
            if (SelectSale.Attr.IsCanBeLearned())
            {
                GameObject obj = SkillUI.GetUsableSlot();
                if (obj != null)
                {
                    int offPrice = GameData.GetOffPrice(SelectSale.Attr.learnCost);
                    if (Hero.curHero.PickUpCoin(-offPrice))
                    {
                        SkillUI.LearnSkill(SelectSale.Attr);
                        // Setting Attr to null hides the bought button before the selection is
                        // dropped and the detail pane closes.
                        SelectSale.Attr = null;
                        SelectSale = null;
                    }
                    else
                    {
                        CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"), 3, false);
                        Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                    }
                }
                else
                {
                    CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_skill_slot"), 3, false);
                    Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                }
            }
            else
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_learn"), 3, false);
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
        else
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
    }

    public void OnExitBtnClick()
    {
        BackpackInit.Instance.Close(true);
    }

    /// <summary>
    /// Same tooltip as the prop shop, but with the flag before the last argument set to true and
    /// the mana cost passed as the last value.
    /// </summary>
    public void OnDetailClick()
    {
        if (SelectSale != null)
        {
            int offPrice = GameData.GetOffPrice(SelectSale.Attr.learnCost);
            CommonTooltip.Instance.ShowBackpackItemDetail(true,
                SelectSale.iconSprite.atlas,
                SelectSale.iconSprite.spriteName,
                SelectSale.Attr.skillName,
                SelectSale.Attr.GetDisplayDetail(),
                true,
                offPrice,
                true,
                SelectSale.Attr.mpCost
                );
        }
    }
    #endregion

    /// <summary>
    /// Rechecks each filled button's learnability and clears the selection, so the detail pane and
    /// learn button are rebuilt on the next pick.
    /// </summary>
    public void RefreshSkillAvailableByHeroAttribute(EquipAttribute attr)
    {
        for (int i = 0; i < saleList.Length; i++)
        {
            BackpackSkillButton skill = saleList[i];
            if (skill.Attr != null)
            {
                skill.disableSprite.gameObject.SetActive(!skill.Attr.IsCanBeLearned());
            }
        }
        SelectSale = null;
    }

    // IJoyStickPanel
    public void OnEnable()
    {
        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eBackpack);

    }

    public void OnDisable()
    {
        GameControl.GetInstance().UnRegistPanel(this);
    }

    /// <summary>
    /// B closes the whole backpack, the same as OnExitBtnClick.
    /// </summary>
    public void ProcessJoyStickInput()
    {
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0)
        {
            BackpackInit.Instance.Close(true);
            return;
        }
    }
}
