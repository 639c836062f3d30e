/*
 * Button callbacks for the shared tooltip panels. Most equip-tooltip handlers read the static
 * BackpackSlot.mClickSlot, check its exact runtime type, clear the click slot, and then act on the
 * slot they captured. Buying works from the equip shop panel's Selected slot instead. The hint and
 * treasure-box handlers hide their tooltip and report the player's choice to the panel's target
 * object by calling a named public method through reflection, passing 0 or 1. The close handlers
 * call the matching CommonTooltip Show method with false.
 */
using UnityEngine;
using System;
using System.Reflection;

public class CommonTooltipButtons : CommonClickButton
{
    #region Equip Tooltip

    public void OnDropEquipClick()
    {
        // GetType() == typeof(...) is an exact match, so a subclass of BackpackEquipSlot does not
        // pass this check.
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackEquipSlot))
        {
            // The slot is held in a local before SetClickSlotNone clears the static field, so it
            // can still be used afterwards.
            BackpackSlot slot = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            slot.OnRightButtonClick();
        }
    }

    public void OnBuyEquipClick()
    {
        Hero hero = Hero.GetCurHero();
        BackpackEquipShopPanel equipShopPanel = RSKPanel.GetPanel<BackpackEquipShopPanel>(BackpackInit.equipShopPanel);
        // A purchase needs three things: a selected shop slot, an attribute that passes
        // IsEquipExist, and at least one null entry in hero.itemList, meaning a free backpack
        // place. If any of these is missing, only the wrong sound plays.
        if (equipShopPanel.Selected != null && BackpackSlot.IsEquipExist(equipShopPanel.Selected.attr) && hero.itemList.Contains(null))
        {
            // The discounted sale price must not exceed the gold the player has. An equal amount
            // is enough; for example, a price of 120 with 120 coins succeeds.
            int price = GameData.GetOffPrice(equipShopPanel.Selected.attr.GetSalePrice());
            if (price <= GameData.userProperty.goldCoins)
            {
                if (GameData.GetCurrentLevel() == 0)
                {
                    // The slot's index in equipSlotList is the position whose saved shop entry is
                    // cleared.
                    int pos1 = equipShopPanel.equipSlotList.IndexOf(equipShopPanel.Selected);
                    equipShopPanel.SaveEquipAttrToLocal(pos1, null);
                }
                // The hero receives a clone, and the shop slot's own attribute is set to null
                // further down.
                EquipAttribute newAttr = equipShopPanel.Selected.attr.DeepClone() as EquipAttribute;
                // The code returned by AddEquip becomes the clone's userEquipId.
                int code = EquipDatabase.AddEquip(hero.userHeroId, newAttr);
                newAttr.userEquipId = code;
                newAttr.owner = hero;
                EquipBaseAttribute.UpdatePriceById(newAttr.id);
                // PickUpEquip returns the backpack position, which is used to index itemSlotList
                // so the matching slot can be refreshed.
                int pos = hero.PickUpEquip(newAttr);
                BackpackInit.Instance.itemSlotList[pos].attr = newAttr;
                BackpackInit.Instance.itemSlotList[pos].RefreshSlotByEquipAttr(true, null);
                // Gold is deducted only after the item has been placed, and the property is then
                // written with UpdateDataToDb.
                GameData.userProperty.goldCoins -= price;
                GameData.userProperty.UpdateDataToDb();
                BackpackInit.Instance.RefreshAttrbuite();
                // The bought shop slot is emptied, redrawn and deselected.
                equipShopPanel.Selected.attr = null;
                equipShopPanel.Selected.RefreshSlotByEquipAttr(true, null);
                equipShopPanel.Selected = null;
            }
            else
            {
                AudioManager.GetInstance().PlayWrong();
            }
        }
        else
        {
            AudioManager.GetInstance().PlayWrong();
        }
    }

    public void OnThrowEquipClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackItemSlot slot = BackpackSlot.mClickSlot as BackpackItemSlot;
            BackpackSlot.SetClickSlotNone();
            Hero hero = Hero.GetCurHero();
            // The hero's list entry at the slot's itemPosition is cleared before the database
            // delete and the slot refresh. The dragged slot and cursor are then reset as well.
            hero.itemList[slot.itemPosition] = null;
            EquipDatabase.DeleteEquip(hero, slot.attr);
            slot.attr = null;
            slot.RefreshSlotByEquipAttr(true, null);
            BackpackSlot.mDraggedSlot = null;
            UICursor.Clear();
            AudioManager.GetInstance().PlayThrowEquip();
        }
    }

    /// <summary>
    /// Equip, sell and put-into-furnace all delegate to the same OnRightButtonClick. What happens
    /// is decided by that slot's code, not here.
    /// </summary>
    public void OnEquipButtonClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot slot = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            slot.OnRightButtonClick();
        }
    }

    public void OnSellClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot slot = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            slot.OnRightButtonClick();
        }
    }

    public void OnPutintoFuranceClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot slot = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            slot.OnRightButtonClick();
        }
    }
    #endregion

    #region Battle Item Tooltip
    public void OnBattleItemCloseClick()
    {
        CommonTooltip.Instance.ShowBattleItem(false, null, null, null, null, null, null, false);
    }
    #endregion

    #region Hint Tooltip

    public void OnHintOkClick()
    {
        CommonTooltip.Instance.ShowHintTip(false, null, null, null, null, null);
        CommonTooltipHint hintPanel = RSKPanel.GetPanel<CommonTooltipHint>(CommonTooltip.hint);
        // OK reports index 0; cancel reports index 1.
        InvokeMethod(hintPanel.target, "OnHintButtonClick", 0);
    }

    public void OnHintCancelClick()
    {
        CommonTooltip.Instance.ShowHintTip(false, null, null, null, null, null);
        CommonTooltipHint hintPanel = RSKPanel.GetPanel<CommonTooltipHint>(CommonTooltip.hint);
        InvokeMethod(hintPanel.target, "OnHintButtonClick", 1);
    }

    /// <summary>
    /// Nothing happens if the target is null or has no public method with that name. The method
    /// found must accept a single int argument; otherwise Invoke throws.
    /// </summary>
    private void InvokeMethod(UnityEngine.Object target, string methodName, int index)
    {
        if (target != null)
        {
            Type type = target.GetType();
            MethodInfo methodInfo = type.GetMethod(methodName);
            if (methodInfo != null)
            {
                methodInfo.Invoke(target, new object[] { index });
            }
        }
    }
    #endregion

    #region Prop TTooltip
    public void OnPropCloseBtnClick()
    {
        CommonTooltip.Instance.ShowPropTip(false, null, true, 0, 0);
    }
    #endregion

    #region Skill Tooltip
    public void OnSkillTipCloseBtnClick()
    {
        CommonTooltip.Instance.ShowSkillTip(false, null, null, null, false, 0);
    }
    #endregion

    #region TreasureBox Tooltip
    public void OnTreasureBoxTakeAllClick()
    {
        CommonTooltipTreasureBox treasureBox = RSKPanel.GetPanel<CommonTooltipTreasureBox>(CommonTooltip.treasureBox);
        // Take-all reports 1 and close reports 0. The tooltip is hidden only after the callback
        // returns.
        InvokeMethod(treasureBox.mTreasureBoxScript, "onTreasureBoxBtnClick", 1);
        CommonTooltip.Instance.ShowTreasureBox(false, null);  
    }

    public void OnTreasureBoxCloseClick()
    {
        CommonTooltipTreasureBox treasureBox = RSKPanel.GetPanel<CommonTooltipTreasureBox>(CommonTooltip.treasureBox);
        InvokeMethod(treasureBox.mTreasureBoxScript, "onTreasureBoxBtnClick", 0);
        CommonTooltip.Instance.ShowTreasureBox(false, null);
    }
    #endregion

    #region Monster Tooltip
    public void OnMonsterTipCloseClick()
    {
        CommonTooltip.Instance.ShowMonsterTip(false, null,false);
    }
    #endregion

    #region Tatoo Tooltip

    public void OnTatooCloseBtnClick()
    {
    }
    #endregion
}
