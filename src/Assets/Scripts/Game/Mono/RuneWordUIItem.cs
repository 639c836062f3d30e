/*
 * One row in a rune word list panel. Assigning Attr fills the name, detail and score labels and
 * shows one small stone icon per required rune stone. Display then resets the background and
 * enables the use button only when every required stone is owned. It also fills the buy label with
 * a store price once purchase info is loaded. The use button opens a confirmation tooltip with
 * this item as its target, and a choice of index 0 in OnHintButtonClick applies the rune word and
 * consumes one of each required stone.
 */
using UnityEngine;

public class RuneWordUIItem : MonoBehaviour
{
    public UISprite bgSprite;

    public UILabel runeWordNameLabel;

    public UILabel runeWordDetailLabel;

    public UIButton button;

    public UILabel buttonLabel;

    public UIButton buyButton;

    public UILabel buyButtonLabel;

    public UIButton restoreButton;

    public UILabel scroeLabel;

    public UISprite[] needRuneStoneSprite;

    public CommonTooltipRuneWordsPanel panel;

    [HideInInspector] public int index;

    private ConquerAttribute mAttr;

    public ConquerAttribute Attr
    {
        get => mAttr;
        set
        {
            // Assigning the same object again does nothing, so labels are rebuilt only on a
            // change. Assigning null stores null but leaves the old labels shown.
            if (mAttr != value)
            {
                mAttr = value;
                if (value != null)
                {
                    runeWordNameLabel.text = value.name;
                    runeWordDetailLabel.text = value.detail;
                    scroeLabel.text = string.Format(Localization.Get("rw_score"), value.conquerFactor);
                    // Icons beyond the number of required stones are hidden. With three icon slots
                    // and two required stones, slot 2 is hidden.
                    for (int i = 0; i < needRuneStoneSprite.Length; i++)
                    {
                        if (i < value.rsList.Count)
                        {
                            needRuneStoneSprite[i].gameObject.SetActive(true);
                            needRuneStoneSprite[i].spriteName = RuneStoneMono.GetRuneStoneSpriteName(
                                value.rsList[i].mainType, value.rsList[i].subType, true);
                        }
                        else
                        {
                            needRuneStoneSprite[i].gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    public void Display()
    {
        bgSprite.spriteName = "runewords_list_bg";
        // Every button is hidden first and only the use button is shown again, so the buy and
        // restore buttons stay hidden.
        button.gameObject.SetActive(false);
        buyButton.gameObject.SetActive(false);
        restoreButton.gameObject.SetActive(false);
        button.gameObject.SetActive(true);
        // Display reads Attr here, so Attr must be assigned before it is called.
        button.isEnabled = CheckRuneStoneEnough();
        buyButton.gameObject.SetActive(false);
        // Only the coin boost and rune stone boost types have a product id. Other types, or a
        // store that has not loaded prices, leave the buy label empty.
        var cid = GetConquerPurchaseId(Attr.type);
        if (Singleton2Mono<IAPAndGamecenter>.GetInstance().IsPurchasesInfoLoaded())
        {
            if (cid != null && Singleton2Mono<IAPAndGamecenter>.GetInstance().purchaseInfoMap.ContainsKey(cid))
            {
                buyButtonLabel.text =
                    Singleton2Mono<IAPAndGamecenter>.GetInstance().purchaseInfoMap[cid].price;
            }
            else
            {
                buyButtonLabel.text = string.Empty;
            }
        }
        else
        {
            buyButtonLabel.text = string.Empty;
        }
    }

    private void OnClick()
    {
        panel.Select = this;
    }

    public void Select()
    {
        bgSprite.spriteName = "runewords_list_bg_hl";
    }

    public void UnSelect()
    {
        bgSprite.spriteName = "runewords_list_bg";
    }

    public void OnBtnClick()
    {
        CommonTooltip.Instance.ShowHintTip(
            true, Localization.Get("cm_tip"),
            string.Format(Localization.Get("at_confirm_use_rune_word"), mAttr.name),
            Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);
    }

    public void OnBuyBtnClick()
    {
        // The purchase follows the panel's selected row, not this row. Nothing is bought when no
        // row is selected or the selected type has no product.
        if (panel.Select != null)
        {
            if (panel.Select.Attr.type == ConquerType.eCoinBoost)
            {
                Singleton2Mono<IAPAndGamecenter>.GetInstance().purchaseGood("RSK.CONQUER.COINBOOST");
            }
            else if (panel.Select.Attr.type == ConquerType.eRunestoneBoost)
            {
                Singleton2Mono<IAPAndGamecenter>.GetInstance().purchaseGood("RSK.CONQUER.RUNESTONEBOOST");
            }
        }
    }

    /// <summary>
    /// Uses the same product ids as OnBuyBtnClick. Null means the rune word has no purchase.
    /// </summary>
    private string GetConquerPurchaseId(ConquerType type)
    {
        if (type == ConquerType.eCoinBoost)
        {
            return "RSK.CONQUER.COINBOOST";
        }
        else if (type == ConquerType.eRunestoneBoost)
        {
            return "RSK.CONQUER.RUNESTONEBOOST";
        }
        else
        {
            return null;
        }
    }

    public void OnRestoreBtnClick()
    {
        Singleton2Mono<IAPAndGamecenter>.GetInstance().restoreIAP();
    }


    public void OnHintButtonClick(int index)
    {
        // Only index 0 acts: it applies the rune word by type, removes one stone of each required
        // kind, closes the panel, shows a toast, lights the shop's rune word effect and plays a
        // sound.
        if (index == 0)
        {
            ConquerFactory.InitByType(mAttr.type);
            for (int i = 0; i < mAttr.rsList.Count; i++)
            {
                RuneStoneManager.DeleteRuneStoneByNum(mAttr.rsList[i].mainType, mAttr.rsList[i].subType, 1);
            }

            panel.UnShow();
            CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_already_use_rune_word"), mAttr.name));
            ShopScene.GetInstance().runeWordsLight.SetActive(true);
            Singleton2Mono<AudioManager>.GetInstance().PlayUseRuneWords();
        }
    }

    /// <summary>
    /// A stone counts as missing when its entry in GameData.starList has starNums below one, and
    /// the loop stops at the first missing one. An empty rsList reports enough.
    /// </summary>
    public bool CheckRuneStoneEnough()
    {
        var enough = true;
        for (int i = 0; i < mAttr.rsList.Count; i++)
        {
            var rs = mAttr.rsList[i];
            var item = UserStarsAttribute.GetStarAttrByType(GameData.starList, rs.mainType, rs.subType);
            if (item.starNums < 1)
            {
                enough = false;
                break;
            }
        }

        Debug.Log(mAttr.rsList.Count);
        return enough;
    }
}
