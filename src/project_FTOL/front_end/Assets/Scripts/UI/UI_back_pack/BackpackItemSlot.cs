/*
 * One cell of the backpack item grid. It draws the equipment held in attr, settles drags dropped
 * on it, shows the comparison tooltip, and equips or sells its item on right click. Each move
 * updates the slot UI together with the hero's itemList or equipList. Moves into or out of
 * equipment also call GetOff or PutOn and record the new state with EquipDatabase.UpdateEquip.
 * Cells whose itemPosition is at or beyond GameMacro.backpackSlotNum are locked: they draw empty,
 * hand drops back, and ignore right clicks.
 */
using UnityEngine;

//类：背包里装备格子
public class BackpackItemSlot : BackpackSlot
{
    /// <summary>
    /// Global index shared with hero.itemList and BackpackInit.itemSlotList, set by
    /// BackpackInit.InitBags.
    /// </summary>
    public int itemPosition;         //背包格子位置
    public UISprite selectedBg;
    public UISprite lockSprite;

    /********************************************************
     * Function: 根据装备属性刷新格子
     * Input:
     * Output:
     * Description:
     * Return:
     ********************************************************/
    public override void RefreshSlotByEquipAttr(bool isOpacity = true, string bgSpriteName = null)
    {
        // Without an override, the background is slotBgName[0]; normal-quality items use it too,
        // while magic, rare and unique items use slotBgName[1] to [3]. Any other quality leaves
        // the background as it was.
        string name = string.IsNullOrEmpty(bgSpriteName) ? slotBgName[0] : bgSpriteName;

        Hero curHero = Hero.GetCurHero();
        
        //可使用格子（非又格）
        if (itemPosition < GameMacro.backpackSlotNum)
        {
            if(lockSprite != null)
            {
                lockSprite.gameObject.SetActive(false);
            }
            //格子中有装备
            if (IsEquipExist(attr))                                    //格子中有装备
            {
                    
                // The disable marker shows when the current hero does not meet the item's
                // requirement.
                if (!attr.IsfitRequire(curHero))
                {
                    disableSprite.gameObject.SetActive(true);
                }
                else
                {
                    disableSprite.gameObject.SetActive(false);
                }

                icon.gameObject.SetActive(true);
                icon.spriteName = attr.spriteName;
                //根据装备类型刷新格子背景
                switch (attr.quality)
                {
                    case EquipQuality.eNormal:
                        background.spriteName = name;
                        break;
                    case EquipQuality.eMagic:
                        background.spriteName = slotBgName[1];
                        break;
                    case EquipQuality.eRare:
                        background.spriteName = slotBgName[2];
                        break;
                    case EquipQuality.eUnique:
                        background.spriteName = slotBgName[3];
                        break;
                    default: break;
                }

                // When isOpacity is false, the item is drawn at half alpha and marked as dimmed.
                // Replace dims a cell when its item is picked up (a call with null) and refuses to
                // swap anything into a dimmed cell.
                isInOpacity = isOpacity;
                if (isOpacity)
                {
                    SetAlpha(1);
                }
                else
                {
                    SetAlpha(0.5f);
                }
            }
            else                                                                  //格子中没有装备
            {
                icon.gameObject.SetActive(false);
                background.spriteName = name;
                disableSprite.gameObject.SetActive(false);
            }
        }
        else
        {
            // A locked cell always draws as empty with the lock shown, whatever attr holds.
            if(lockSprite != null)
            {
                lockSprite.gameObject.SetActive(true);
            }
            icon.gameObject.SetActive(false);
            background.spriteName = name;
            disableSprite.gameObject.SetActive(false);
        }
    }

    /********************************************************
     * Function: 被拖拽格子放入本格子
     * Input:
     * Output: 返回遗留格子（该格子若没有装备，返回空物体；若有装备，返回该格子）
     * Description:
     * Return:
     ********************************************************/
    public override BackpackSlot Replace(BackpackSlot item)
    {
        // Returns the slot that still holds an item in flight, or null once the drop has settled.
        // Cases in order: a locked cell hands the item back; a null item picks up this cell's
        // equipment by dimming it and returning this; the same cell redraws and ends the drag;
        // another item cell swaps or moves; an equipment slot unequips its item. Anything else
        // hands the item back.
        var hero = Hero.GetCurHero();

        //低于规定格数，又格无法放入
        if (itemPosition >= GameMacro.backpackSlotNum)
        {
            return item;
        }

        //判断遗留格子是否存在？
        if (item == null)         //遗留格子为空
        {
            if (IsEquipExist(attr) && isInOpacity)           //格子中有装备
            {
                RefreshSlotByEquipAttr(false);
                return this;
            }
            else                                   //格子中没有装备
            {
                return item;
            }
        }
        else           //遗留格子不为空
        {
            //如果请求基类与对象类型相同（1：自身被拖拽释放格子中还有装备，格子回弹 ；2：背包格子之间交换）
            if (item.Equals(this))
            {
                // Dropping back on the origin redraws it at full alpha and ends the drag.
                item.RefreshSlotByEquipAttr();
                return null;
            }

            
            //如果释放格子类型是背包
            if (item.GetType() == typeof(BackpackItemSlot))
            {
                //如果该格子中有装备，相互交换信息
                if (IsEquipExist(attr))
                {
                    // A dimmed cell refuses the swap and hands the item back.
                    if (!isInOpacity)
                    {
                        return item;
                    }

                    //交换即可

                    var tempAttri = item.attr;
                    // The two cells' attrs are exchanged first, and then hero.itemList at both
                    // positions is exchanged, so the grid and the data stay aligned. This branch
                    // returns the source slot rather than null.
                    item.attr = attr;
                    item.RefreshSlotByEquipAttr();
                    attr = tempAttri;
                    RefreshSlotByEquipAttr();

                    int temPosition = (item as BackpackItemSlot).itemPosition;

                    EquipAttribute tempEquipAttri = hero.itemList[temPosition];
  
                    EquipAttribute fromEquipAttri = hero.itemList[itemPosition];

 
                    hero.itemList[temPosition] = fromEquipAttri;
  
                    hero.itemList[itemPosition] = tempEquipAttri;

                    return item;
                }
                else          //如果该格子中没有装备
                {
                    //替换格子信息
                    attr = item.attr;
                    // Move into an empty cell: this cell takes the item, the source cell is
                    // cleared, and the hero.itemList entry moves from fromPosition to
                    // itemPosition, with the old position set to null.
                    RefreshSlotByEquipAttr();

                    item.attr = null;
                    item.RefreshSlotByEquipAttr();


                    int fromPosition = (item as BackpackItemSlot).itemPosition;
                    hero.itemList[itemPosition] = hero.itemList[fromPosition];

                    hero.itemList[fromPosition] = null;
 
                    return null;
                }
            }
            
            if (item.GetType() == typeof(BackpackEquipSlot))
            {
                //把鼠标所在格子里的装备换出来，换到装备格子里
                if (IsEquipExist(attr))
                {
                    // Dropping worn equipment on an occupied cell puts it in the first empty
                    // position the hero has instead. A negative result means no space, so the drop
                    // is refused. Otherwise the equipList entry is cleared, the item is taken off
                    // and stored in itemList, and it is recorded in EquipDatabase as unworn with
                    // slot eUnknow before all slots are refreshed.
                    int emptyPosition = FindEmptyItemPositionByHero(hero);
                    if (emptyPosition >= 0)
                    {
                        // Backpack.itemSlotList is indexed by the same positions as hero.itemList.
                        var emptySlot = Backpack.itemSlotList[emptyPosition];

                        emptySlot.attr = item.attr;
                        item.attr = null;
                        item.RefreshSlotByEquipAttr();

                        hero.equipList[(int)(item as BackpackEquipSlot).slotType] = null; 

                        emptySlot.attr.GetOff();
                        
                        hero.itemList[emptyPosition] = emptySlot.attr;
                        
                        EquipDatabase.UpdateEquip(emptySlot.attr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
                        emptySlot.attr.curEquipedSlot = EquipSlot.eUnknow;

                        // 刷新英雄属性
                        Backpack.RefreshAll();

                        return null;
                    }
                    else
                    {
                        return item;
                    }
                }
                else          //该背包无装备
                {
                    // On an empty cell the same unequip steps run, but the item lands in this
                    // cell.
                    attr = item.attr;

                    item.attr = null;
                    item.RefreshSlotByEquipAttr();
                    BackpackEquipSlot equip = item as BackpackEquipSlot;
                    hero.equipList[(int)equip.slotType] = null;
                    attr.GetOff();
                    hero.itemList[itemPosition] = attr;
                    EquipDatabase.UpdateEquip(attr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
                    attr.curEquipedSlot = EquipSlot.eUnknow;

                    // 刷新英雄属性
                    Backpack.RefreshAll();

                    return null;
                }
            }

            return item;
        }
    }

    /********************************************************
     * Function: 显示提示框
     * Input:
     * Output:
     * Description:
     * Return:
     ********************************************************/
    public override void ShowTooltip(bool show)
    {
        var hero = Hero.GetCurHero();

        // Only occupied, unlocked cells react. In backpack mode the tip compares the item with
        // whatever is worn at its target index, where ChangeSlotType maps dual-wield to main hand.
        // In the equip shop the shop's selection is cleared first, and other modes show the item
        // alone.
        if (IsEquipExist(attr) && (itemPosition < GameMacro.backpackSlotNum))
        {
            if (show)
            {
                //显示选中框
                selectedBg.gameObject.SetActive(true);
                if (Backpack.type == BackpackType.eBackpack)
                {
                    var curEquipedEquip = hero.equipList[(int)ChangeSlotType(attr.slot)];
                    if (curEquipedEquip != null)
                    {
                        BackpackInit.Instance.ShowEquipTip(true, attr, curEquipedEquip);
                    }
                    else
                    {
                        BackpackInit.Instance.ShowEquipTip(true, attr, null);
                    }
                }
                else if (Backpack.type == BackpackType.eEquipShop)
                {
                    var equipShop = RSKPanel.GetPanel<BackpackEquipShopPanel>(BackpackInit.equipShopPanel);
                    equipShop.Selected = null;
                    BackpackInit.Instance.ShowEquipTip(true, attr, null); //新装备
                }
                else
                {
                    BackpackInit.Instance.ShowEquipTip(true, attr, null);
                }
            }
            else 
            {
                selectedBg.gameObject.SetActive(false);
                BackpackInit.Instance.ShowEquipTip(false, null, null);
            }
        }
    }

    public override void OnLeftButtonClick()
    {
        // A left click only opens the tooltip; nothing here hides it.
        ShowTooltip(true);
    }

    public override void OnRightButtonClick()
    {
        // Empty or locked cells ignore right clicks. Backpack mode equips the item, the two shop
        // modes sell it, and any other mode does nothing.
        if (attr == null || (itemPosition >= GameMacro.backpackSlotNum))
        {
            return;
        }

        var hero = Hero.GetCurHero();

        if (Backpack.type == BackpackType.eBackpack)
        {
            //需要副手
            if (attr.slot == EquipSlot.eHelpHand && !hero.isHelpSlotEnabled)
            {
                // Off-hand items need hero.isHelpSlotEnabled; without it, only a toast and the
                // error sound play.
                CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_equip")
                    , 3f
                    , false);

                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                return;
            }
            
            if (attr.IsfitRequire(hero))          //是否满足条件
            {
                // The target equipment index comes from ChangeSlotType, so dual-wield items go to
                // the main-hand entry; equipping goes ahead only if one of these two checks
                // passes.
                if (CanHandEquip(ChangeSlotType(attr.slot), attr) || DropIfCanNotHandEquip(Backpack) )
                {
                    BackpackEquipSlot equipSlot = Backpack.equipSlotList[(int)ChangeSlotType(attr.slot)];
                    
                    //穿上装备
                    if (IsEquipExist(equipSlot.attr))             //格子中有装备，则交换
                    {
                        // When the target is occupied, the worn item is cleared and taken off
                        // first, and the requirement is checked again without it. If the check
                        // passes, the two items trade places in the UI, in both hero lists and in
                        // EquipDatabase. If it fails, a toast shows and the worn item is put back
                        // on.
                        hero.equipList[(int)equipSlot.slotType] = null;
                        
                        equipSlot.attr.GetOff();

                        //白装备可以一直换不检查是否是Normal/Magic装备
                        if (attr.IsfitRequire(hero))           //检查是否可以换装备
                        {
                            EquipAttribute tempEquip = attr;
                            attr = equipSlot.attr;
                            equipSlot.attr = tempEquip;

                            RefreshSlotByEquipAttr();

                            equipSlot.RefreshSlotByEquipAttr();

                            hero.equipList[(int)equipSlot.slotType] = equipSlot.attr;
                            hero.itemList[itemPosition] = attr;
                            EquipDatabase.UpdateEquip(attr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
                            attr.curEquipedSlot = EquipSlot.eUnknow;

                            equipSlot.attr.PutOn();
                            EquipDatabase.UpdateEquip(equipSlot.attr.userEquipId, true, hero.isUsingBackupEquip, equipSlot.attr.slot);
                            equipSlot.attr.curEquipedSlot = equipSlot.attr.slot;

                            // 刷新英雄属性
                            Backpack.RefreshAll();
                        }
                        else
                        {
                            CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_switch_equip"), 3f, false);
                            hero.equipList[(int)equipSlot.slotType] = equipSlot.attr;
                            equipSlot.attr.PutOn();
                        }
                    }
                    else                                    //格子中没有装备
                    {
                        // When the target is empty, the item moves to the equipment slot and this
                        // cell is cleared. The hero's equipList gets the item at its mapped index
                        // and itemList is nulled at this position, then PutOn runs, the wearing
                        // sound plays, and the database records the worn slot.
                        equipSlot.attr = attr;
                        
                        attr = null;

                        equipSlot.RefreshSlotByEquipAttr();

                        RefreshSlotByEquipAttr();
                        
                        hero.equipList[(int)ChangeSlotType(equipSlot.attr.slot)] = equipSlot.attr;
                        hero.itemList[itemPosition] = null;

                        equipSlot.attr.PutOn();

                        Singleton2Mono<AudioManager>.GetInstance().PlayWearing();

                        EquipDatabase.UpdateEquip(equipSlot.attr.userEquipId, true, hero.isUsingBackupEquip, equipSlot.attr.slot);
                        equipSlot.attr.curEquipedSlot = equipSlot.attr.slot;

                        Backpack.RefreshAll();
                    }
                    
                }
            }
            else
            {
                // If the requirement is not met, only a toast is shown.
                CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_equip"), 3f, false);
            }
        }
        //买入装备
        else if (Backpack.type == BackpackType.eEquipShop || Backpack.type == BackpackType.ePropShop)
        {
            //给玩家支付购买费用，更换装备属性
            hero.PickUpCoin(attr.GetPrice(), false);

            // Selling pays the hero attr.GetPrice() coins and removes the item from itemList and
            // EquipDatabase while attr is still set. Only the attributes and currency labels are
            // refreshed, not the whole grid.
            hero.itemList[itemPosition] = null;

            EquipDatabase.DeleteEquip(hero, attr);

            attr = null;

            RefreshSlotByEquipAttr();

            Backpack.RefreshAttrbuite();

            Singleton2Mono<AudioManager>.GetInstance().PlayMoneySold();
        }
    }

    /// <summary>
    /// Maps eDualWield to eMainHand and returns every other type unchanged; callers use the result
    /// as the index into equipList.
    /// </summary>
    public static EquipSlot ChangeSlotType(EquipSlot type)
    {
        //把双持也定义为主副两手
        if (type == EquipSlot.eDualWield)
        {
            return EquipSlot.eMainHand;
        }
        return type;
    }
}
