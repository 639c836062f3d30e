/*
 * Shows and manages one equipped-gear slot of the current hero's backpack. It draws the piece's
 * icon, its quality background and a requirement overlay, and it handles drops onto the slot.
 * Replace accepts a piece dragged from a backpack item slot, swapping it with any worn piece, or a
 * dual-wield piece moved from another equip slot into the main or help hand. Each accepted move
 * updates the hero's equipList and itemList, calls GetOff and PutOn, and writes the equipped state
 * through EquipDatabase.UpdateEquip. Slots reach each other through Backpack.equipSlotList,
 * indexed by EquipSlot value, and the ring slot shows the current god's ring instead of its own
 * attr.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackpackEquipSlot:BackpackSlot
{
	public EquipSlot slotType;
    /// <summary>
    /// Extra slot kinds this slot accepts besides slotType. A piece matched only through this list
    /// is refused if it is two-handed.
    /// </summary>
    public List<EquipSlot> externalSlot = new List<EquipSlot>();
	public UISprite selectSprite;
    public override void RefreshSlotByEquipAttr(bool isOpacity = true, string bgSpriteName = null)
	{
        // The ring slot ignores attr and shows the current god's ring, or nothing when there is no
        // god.
        if (slotType == EquipSlot.eRing)
        {
            if (GodAttribute.curGod == null)
            {
                icon.gameObject.SetActive(false);
            }
            else
            {
                icon.gameObject.SetActive(true);
                icon.spriteName = GodAttribute.curGod.ringSpriteName;
            }
            background.gameObject.SetActive(false);
            disableSprite.gameObject.SetActive(false);
        }
        else if (IsEquipExist(attr))
        {
            Hero curPerson = Hero.GetCurHero();
			// The disable overlay marks a piece whose requirements the current hero does not meet.
			bool result = attr.IsfitRequire(curPerson);
            if (!result)
            {
                disableSprite.gameObject.SetActive(true);
            }
            else
            {
                disableSprite.gameObject.SetActive(false);
            }
            icon.gameObject.SetActive(true);
            icon.spriteName = attr.spriteName;
            background.gameObject.SetActive(true);
            background.spriteName = GetBgSpriteName(attr.quality);
            
            // The slot at index 8 mirrors the main hand. A two-handed main-hand weapon puts its
            // icon there at half alpha, while a one-handed one lets that slot redraw its own
            // content at full colour.
            BackpackEquipSlot slot7 = Backpack.equipSlotList[8];
            if (slotType == EquipSlot.eMainHand && slot7 != null)
            {
                if (attr.weaponByHand == WeaponByHand.eTwoHanded)
                {
                    slot7.icon.gameObject.SetActive(true);
                    slot7.icon.spriteName = attr.spriteName;
                    slot7.icon.color = new Color(1, 1, 1, 0.5f);
                }
                else {
                    slot7.RefreshSlotByEquipAttr(true);
                    slot7.icon.color = Color.white;
                }
            }
            // isOpacity false dims the slot to half alpha, as Replace does when it is called with
            // a null item while this slot holds a piece.
            isInOpacity = isOpacity ;
			if (isOpacity)
			{
				SetAlpha(1f);
			}
			else
			{
				SetAlpha (0.5f);
			}
            // The help hand also shows the overlay while the hero's help slot is disabled. This
            // overrides the requirement-only result set above.
            if(slotType == EquipSlot.eHelpHand)
            {
                disableSprite.gameObject.SetActive(!curPerson.isHelpSlotEnabled || !result);
            }
        }
        else
        {
            icon.gameObject.SetActive(false);
            background.gameObject.SetActive(false);
            disableSprite.gameObject.SetActive(false);
            // Emptying the main hand also restores the slot at index 8, so a mirrored two-handed
            // icon does not linger there.
            BackpackEquipSlot slot7 = Backpack.equipSlotList[8];
            if (slotType == EquipSlot.eMainHand && slot7 != null)
            {
                slot7.RefreshSlotByEquipAttr(true);
                slot7.icon.color = Color.white;
            }
        }
	}
	public static string GetBgSpriteName (EquipQuality quality)
	{
		// Any quality outside the four cases falls back to the first background name.
		string result = slotBgName [0];
		switch (quality)
		{
		case EquipQuality.eNormal:
			result = slotBgName [0];
			break;
		case EquipQuality.eMagic:
			result = slotBgName [1];
			break;
		case EquipQuality.eRare:
			result = slotBgName [2];
			break;
		case EquipQuality.eUnique:
			result = slotBgName [3];
			break;
		default:
			break;
		}
		return result;
	}
	
	/// <summary>
	/// Returning null means the drop was taken, and returning item means the dragged piece stays
	/// where it was. A null item with a worn piece here dims this slot and returns it. Dropping the
	/// slot onto itself redraws it at full alpha.
	/// </summary>
	public override BackpackSlot Replace (BackpackSlot item)
	{
		if (item == null)
		{
			if (IsEquipExist(attr))
			{
				RefreshSlotByEquipAttr(false);
				return this;
			}
			return item;
		}
		if (Equals(item))
		{
			item.RefreshSlotByEquipAttr (true);
			return null;
		}
		// Refuses pieces whose slot kind is neither slotType nor listed in externalSlot.
		if (slotType != item.attr.slot && !externalSlot.Contains(item.attr.slot))
        {
            return item;
        }
        if (item.GetType() == typeof(BackpackItemSlot))
        {
            if (slotType == item.attr.slot || externalSlot.Contains(item.attr.slot))
            {
                Hero curPerson = Hero.GetCurHero();
                // The piece matched only through externalSlot, so a two-handed weapon is refused
                // here.
                if (slotType != item.attr.slot)
                {
                    if (item.attr.weaponByHand == WeaponByHand.eTwoHanded)
                    {
                        return item;
                    }
                }
                if (slotType == EquipSlot.eHelpHand && !curPerson.isHelpSlotEnabled)
                {
                    CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_equip"), 3f);
                    Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                    return item;
                }
                if (item.attr.IsfitRequire(curPerson))
                {
                    // A piece that cannot go to this hand is accepted only if
                    // DropIfCanNotHandEquip succeeds.
                    if (!CanHandEquip(slotType, item.attr) && !DropIfCanNotHandEquip(Backpack))
                    {
                        return item;
                    }
                    //if this is not empty
                    if (IsEquipExist(attr))
                    {
                        // The worn piece is taken off before the requirement is checked again, so
                        // the check runs without it. If the check fails, the old piece is put back
                        // on.
                        curPerson.equipList[(int)slotType] = null;
                        attr.GetOff(true);
                        if (item.attr.IsfitRequire(curPerson))
                        {
                            EquipAttribute tempEquip = item.attr;
                            item.attr = attr;
                            attr = tempEquip;
                            RefreshSlotByEquipAttr(true);
                            curPerson.equipList[(int)slotType] = attr;
                            // The dragged item slot now holds the old piece at the same
                            // itemPosition. Both database rows and both curEquipedSlot values are
                            // updated, and item is returned even though the swap succeeded.
                            curPerson.itemList[(item as BackpackItemSlot).itemPosition] = item.attr;
                            EquipDatabase.UpdateEquip(item.attr.userEquipId, false, curPerson.isUsingBackupEquip);
                            item.attr.curEquipedSlot = EquipSlot.eUnknow;
                            attr.PutOn(true);
                            EquipDatabase.UpdateEquip(attr.userEquipId, true, curPerson.isUsingBackupEquip, slotType);
                            attr.curEquipedSlot = slotType;
                            Backpack.RefreshAll();
                            item.RefreshSlotByEquipAttr(true);
                        }
                        else
                        {
                            CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_switch_equip"), 3f);
                            curPerson.equipList[(int)slotType] = attr;
                            attr.PutOn(true);
                        }
                        return item;
                    }
                    else
                    {
                        // With this slot empty, the piece moves over, the item slot and its
                        // itemList entry are cleared, and null is returned.
                        attr = item.attr;
                        item.attr = null;
                        RefreshSlotByEquipAttr(true);
                        item.RefreshSlotByEquipAttr(true);
                        curPerson.equipList[(int)slotType] = attr;
                        curPerson.itemList[(item as BackpackItemSlot).itemPosition] = null;
                        attr.PutOn(true);
                        Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
                        EquipDatabase.UpdateEquip(attr.userEquipId, true, curPerson.isUsingBackupEquip, slotType);
                        attr.curEquipedSlot = slotType;
                        Backpack.RefreshAll();
                        return null;
                    }
                }
                else
                {
                    CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_equip"), 3f);
                    return item;
                }
            }
        }
        if (item.GetType() == typeof(BackpackEquipSlot))
        {
            #region dual weild
            // From another equip slot, only dual-wield pieces move, and only into the main or help
            // hand. Passing the earlier slot check requires eDualWield to be listed in
            // externalSlot.
            if (item.attr.slot == EquipSlot.eDualWield)
            {
                if (slotType == EquipSlot.eMainHand || slotType == EquipSlot.eHelpHand)
                {
                    Hero curPerson = Hero.GetCurHero();
                    if (slotType == EquipSlot.eHelpHand && !curPerson.isHelpSlotEnabled)
                    {
                        CommonTooltip.Instance.ShowToast(Localization.Get("at_can_not_equip"), 3f);
                        Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                        return item;
                    }
				    // The target hand is first emptied into the backpack. If there is no free
				    // backpack position, the move is refused.
				    if(DropEquipBySlot(slotType))
					{
						attr = item.attr;
						item.attr = null;
						attr.GetOff(true);
						item.RefreshSlotByEquipAttr (true);
						RefreshSlotByEquipAttr (true);
                        int dualWieldIndex = (int)(item as BackpackEquipSlot).slotType;
						// The hero's entry moves from the source slot's index to this slot's
						// index, and the source entry is cleared so the piece is listed once.
						curPerson.equipList[(int)slotType] = curPerson.equipList[dualWieldIndex];
						curPerson.equipList[dualWieldIndex] = null;
						attr.PutOn (true);
                        EquipDatabase.UpdateEquip(attr.userEquipId, true, curPerson.isUsingBackupEquip, slotType);
                        attr.curEquipedSlot = slotType;
                        Backpack.RefreshAttrbuite ();
					    return null;
					}
                    return item;
                }
            }
            #endregion
            return item;
        }
        return item;
	}
	
	public override void ShowTooltip (bool show)
    {
        if(slotType == EquipSlot.eRing){
            if (GodAttribute.curGod == null)
            {
                return;
            }
        }else if(!IsEquipExist (attr))
        {
			return;
		}
		if (show)
		{
			selectSprite.gameObject.SetActive(true);
            if (slotType == EquipSlot.eRing)
            {
                if (GodAttribute.curGod != null)
                {
                    // The ring has no EquipAttribute, so a temporary one is built for the tip from
                    // the current god. It uses the ring's name and sprite, the detail of the first
                    // buff, normal quality and price 0.
                    EquipAttribute tempAttr = new EquipAttribute();
                    tempAttr.slot = EquipSlot.eRing;
                    tempAttr.spriteName = GodAttribute.curGod.ringSpriteName;
                    tempAttr.quality = EquipQuality.eNormal;
                    tempAttr.name = GodAttribute.curGod.ringName;
                    tempAttr.weaponByHand = WeaponByHand.eOneHanded;
                    tempAttr.type = EquipType.eDecorative;
                    tempAttr.detail = GodAttribute.curGod.buffList[0].detail;
                    tempAttr.price = 0;
                    BackpackInit.Instance.ShowEquipTip(true, null, tempAttr);
                }
            }
            else
            {
                BackpackInit.Instance.ShowEquipTip(true, null, attr);
            }
		}
		else
		{
            selectSprite.gameObject.SetActive(false);
			BackpackInit.Instance.ShowEquipTip(false, null, null);
		}
	}
	
	/// <summary>
	/// Works on the slot at Backpack.equipSlotList[(int)type], which need not be this one. Returns
	/// true when that slot is already empty or its piece was moved to the hero's first empty
	/// backpack position. Returns false, leaving the piece equipped, when no position is free.
	/// </summary>
	public bool DropEquipBySlot(EquipSlot type)
	{
		Hero curPerson = Hero.GetCurHero();
		BackpackEquipSlot equipSlot = Backpack.equipSlotList [(int)type];
		if (IsEquipExist(equipSlot.attr))
		{
            int next = FindEmptyItemPositionByHero(curPerson);
            if (next >= 0)
            {
                BackpackItemSlot itemSlot = Backpack.itemSlotList[next];
                itemSlot.attr = equipSlot.attr;
                equipSlot.attr = null;
                equipSlot.RefreshSlotByEquipAttr(true);
                itemSlot.RefreshSlotByEquipAttr(true);
                curPerson.equipList[(int)equipSlot.slotType] = null ;
                itemSlot.attr.GetOff(true);
                curPerson.itemList[next] = itemSlot.attr;
                EquipDatabase.UpdateEquip(itemSlot.attr.userEquipId, false, curPerson.isUsingBackupEquip);
                itemSlot.attr.curEquipedSlot = EquipSlot.eUnknow;
                return true;
            }
            return false;
		}
		else
		{
			return true;
		}
	}
	
	public override void OnLeftButtonClick()
	{
		ShowTooltip (true);
	}
	
	/// <summary>
	/// The ring slot cannot be unequipped. Other slots move their piece to the backpack if there is
	/// room, and the whole backpack is redrawn either way.
	/// </summary>
	public override void OnRightButtonClick()
	{
        if (slotType == EquipSlot.eRing)
        {
            return;
        }
		DropEquipBySlot(slotType);
		Backpack.RefreshAll();
	}
}
