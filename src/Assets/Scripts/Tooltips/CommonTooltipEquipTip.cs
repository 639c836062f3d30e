/*
 * Comparison tooltip for two pieces of equipment: the first side shows the backpack item-slot
 * attribute and the second the equip-slot attribute. SetEquipAttribute styles both sides for the
 * current BackpackInit type and the IsIOS169 layout, fills each side that has a valid attribute,
 * and picks the action buttons that side shows. It then stores both attributes for the detail
 * buttons and returns whether anything is visible. The detail buttons open CommonTooltip's equip
 * detail with the stored attribute and the price parsed back from that side's label.
 */
using UnityEngine;
using System;

public class CommonTooltipEquipTip : MonoBehaviour
{
    public GameObject firstEquipBannerObj;
    public GameObject secondEquipBannerObj;
    public GameObject firstEquipSelectObj;

    public GameObject firstObj;
    public UISprite firstBg;
    public UISprite firstEquipSprite;
    public UISprite firstEquipBgSprite;

    public UILabel firstName;
    public UILabel firstHandType;
    public UISprite firstAttackType;
    public UILabel firstAttack;
    public UILabel firstPrice;
    public UILabel firstDetail;

    public GameObject secondObj;
    public UISprite secondBg;
    public UISprite secondEquipSprite;
    public UISprite secondEquipBgSprite;
    public UILabel secondName;
    public UILabel secondHandType;
    public UISprite secondAttackType;
    public UILabel secondAttack;
    public UILabel secondPrice;
    public UILabel secondDetail;

    public UIButton firstDetailObj;
    public UIButton equipBtn;
    public UIButton sellBtn;
    public UIButton putinBtn;
    public UIButton throwBtn;

    public UIButton secondDetailObj;
    public UIButton dropBtn;
    public UIButton buyBtn;

    /// <summary>
    /// Stored even when the side is hidden, so either field can be null.
    /// </summary>
    private EquipAttribute firstAttr;
    private EquipAttribute secondAttr;

    #region EquipFrame Methods
    public bool SetEquipAttribute(EquipAttribute itemSlotAttr, EquipAttribute equipSlotAttr)
    {
        // A side is shown only when its attribute is non-null and its slot is not eUnknow.
        bool showFirst = itemSlotAttr != null && itemSlotAttr.slot != EquipSlot.eUnknow;
        BackpackInit backPack = BackpackInit.Instance;
        // The backpack uses bg_1, button8 sprites and its own positions. Every other backpack type
        // uses bg_2 and button7. In both cases the pressed sprite reuses the hover sprite.
        if (backPack.type == BackpackType.eBackpack)
        {
            firstBg.spriteName = "equipement_detail_bg_1";
            secondBg.spriteName = "equipement_detail_bg_1";

            if(GameData.IsIOS169)
            {
                firstObj.transform.localPosition = new Vector3(57, -89, 0);
                secondObj.transform.localPosition = new Vector3(-114, -89, 0);
            }
            else
            {
                firstObj.transform.localPosition = new Vector3(57, -100, 0);
                secondObj.transform.localPosition = new Vector3(-114, -100, 0);
            }

            
            string normalSprite = "button8_01";
            string hoverSprite = "button8_02";
            string disableSprite = "button8_03";
            firstDetailObj.normalSprite = normalSprite;
            firstDetailObj.hoverSprite = hoverSprite;
            firstDetailObj.pressedSprite = hoverSprite;
            firstDetailObj.disabledSprite = disableSprite;
            secondDetailObj.normalSprite = normalSprite;
            secondDetailObj.hoverSprite = hoverSprite;
            secondDetailObj.pressedSprite = hoverSprite;
            secondDetailObj.disabledSprite = disableSprite;
        }
        else
        {
            firstBg.spriteName = "equipement_detail_bg_2";
            secondBg.spriteName = "equipement_detail_bg_2";
            if (GameData.IsIOS169)
            {
                firstObj.transform.localPosition = new Vector3(69, -91, 0);
                secondObj.transform.localPosition = new Vector3(-108, -91, 0);
            }
            else
            {
                firstObj.transform.localPosition = new Vector3(83, -82, 0);
                secondObj.transform.localPosition = new Vector3(-94, -83, 0);
            }

            string normalSprite = "button7_01";
            string hoverSprite = "button7_02";
            string disableSprite = "button7_03";
            firstDetailObj.normalSprite = normalSprite;
            firstDetailObj.hoverSprite = hoverSprite;
            firstDetailObj.pressedSprite = hoverSprite;
            firstDetailObj.disabledSprite = disableSprite;
            secondDetailObj.normalSprite = normalSprite;
            secondDetailObj.hoverSprite = hoverSprite;
            secondDetailObj.pressedSprite = hoverSprite;
            secondDetailObj.disabledSprite = disableSprite;
        }

        if (showFirst)
        {
            firstBg.transform.parent.gameObject.SetActive(true);
            firstDetail.gameObject.SetActive(true);
            firstEquipSprite.spriteName = itemSlotAttr.spriteName;
            firstEquipBgSprite.spriteName = BackpackEquipSlot.GetBgSpriteName(itemSlotAttr.quality);
            bool showDetailButton = false;
            firstName.text = itemSlotAttr.GetMutiLanguageEquipName() ;
            // processedText is what the label actually renders. When it is shorter than the full
            // text, the name overflowed: the ellipsis is applied and the detail button is shown.
            // For example, a 30-character name with 22 rendered characters shows the button.
            if (firstName.text.Length > firstName.processedText.Length)
            {
                showDetailButton = true;
                firstName.SetDisplayTextWithElipsis();
            }
            firstHandType.text = itemSlotAttr.GetEquipSlotStr();
            firstAttack.text = itemSlotAttr.GetAttackArmorStr();
            firstAttackType.spriteName = itemSlotAttr.GetAttackTypeSprite();
            // The content is trimmed before it is assigned, so leading and trailing whitespace is
            // not part of the length compared.
            firstDetail.text = itemSlotAttr.GetContentString().Trim();
            if (firstDetail.text.Length > firstDetail.processedText.Length)
            {
                showDetailButton = true;
                firstDetail.SetDisplayTextWithElipsis();
            }

            firstPrice.text = itemSlotAttr.GetPrice().ToString();
            firstDetailObj.gameObject.SetActive(showDetailButton);

            // Every action button is hidden first. The backpack then shows equip and throw, and
            // the equip or prop shop shows sell; putinBtn is only ever hidden here.
            equipBtn.gameObject.SetActive(false);
            throwBtn.gameObject.SetActive(false);
            sellBtn.gameObject.SetActive(false);
            putinBtn.gameObject.SetActive(false);
            if (backPack != null)
            {
                if (backPack.type == BackpackType.eBackpack)
                {
                    equipBtn.gameObject.SetActive(true);
                    throwBtn.gameObject.SetActive(true);
                }
                else if (backPack.type == BackpackType.eEquipShop || backPack.type == BackpackType.ePropShop)
                {
                    sellBtn.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            firstBg.transform.parent.gameObject.SetActive(false);
            firstDetail.gameObject.SetActive(false);
        }

        firstAttr = itemSlotAttr;

        bool showSecond = equipSlotAttr != null && equipSlotAttr.slot != EquipSlot.eUnknow;
        if (showSecond)
        {
            // The second banner is turned on here and hidden again below in the equip shop. When
            // no second side is shown, the banner is left as it was.
            secondEquipBannerObj.SetActive(true);
            secondBg.transform.parent.gameObject.SetActive(true);
            secondDetail.gameObject.SetActive(true);
            secondEquipSprite.spriteName = equipSlotAttr.spriteName;
            secondEquipBgSprite.spriteName = BackpackEquipSlot.GetBgSpriteName(equipSlotAttr.quality);
            bool showDetailButton = false;
            secondName.text = equipSlotAttr.GetMutiLanguageEquipName();
            if (secondName.text.Length > secondName.processedText.Length)
            {
                showDetailButton = true;
                secondName.SetDisplayTextWithElipsis();
            }
            secondHandType.text = equipSlotAttr.GetEquipSlotStr();
            secondAttack.text = equipSlotAttr.GetAttackArmorStr();
            secondAttackType.spriteName = equipSlotAttr.GetAttackTypeSprite();
            secondDetail.text = equipSlotAttr.GetContentString().Trim();
            if (secondDetail.text.Length > secondDetail.processedText.Length)
            {
                showDetailButton = true;
                secondDetail.SetDisplayTextWithElipsis();
            }
            secondPrice.text = equipSlotAttr.GetPrice().ToString();
            secondDetailObj.gameObject.SetActive(showDetailButton);

            buyBtn.gameObject.SetActive(false);
            dropBtn.gameObject.SetActive(false);
            // Rings get neither a buy nor a drop button.
            if (backPack != null && equipSlotAttr.slot != EquipSlot.eRing)
            {
                if (backPack.type == BackpackType.eEquipShop)
                {
                    secondEquipBannerObj.SetActive(false);
                    // In the equip shop, the price label is replaced with the discounted sale
                    // price. Buy is enabled only when that price is within the player's gold, for
                    // example 80 against 100 coins.
                    int price = GameData.GetOffPrice(equipSlotAttr.GetSalePrice());
                    secondPrice.text = price.ToString();
                    buyBtn.gameObject.SetActive(true);
                    buyBtn.isEnabled = price <= GameData.userProperty.goldCoins;
                }
                else if (backPack.type == BackpackType.eBackpack)
                {
                    dropBtn.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            secondBg.transform.parent.gameObject.SetActive(false);
            secondDetail.gameObject.SetActive(false);
        }
        secondAttr = equipSlotAttr;
        // Returns false only when neither side has a valid attribute.
        return showFirst || showSecond;
    }

    public void OnFirstDetailBtnClick()
    {
        // The price comes from the label, so in the equip shop the second side's detail shows the
        // discounted sale price.
        CommonTooltip.Instance.ShowEquipDetail(true, firstAttr, int.Parse(firstPrice.text));
    }

    public void OnSecondDetailBtnClick()
    {
        CommonTooltip.Instance.ShowEquipDetail(true, secondAttr, int.Parse(secondPrice.text));
    }

    #endregion
}
