/*
 * Base class for backpack slots that hold an EquipAttribute, with the click, drag and drop
 * handling they share. Clicks are tracked in the static mClickSlot so one slot at a time keeps its
 * tooltip. A drag takes the item out through the subclass's Replace(null) into the static
 * mDraggedSlot, and the drop hands that slot to the target's Replace and refreshes the source if
 * nothing changed. Helpers find free item positions and check whether one- and two-handed weapons
 * can be held together.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BackpackSlot : MonoBehaviour
{
	public BackpackSlotType backpackSlotType;
	public EquipAttribute attr;
	public UISprite background;
	public UISprite icon;
	public UISprite disableSprite;

	/// <summary>
	/// Index 0 is the default background; BackpackSaleEquipSlot uses 1 to 3 for the magic, rare and
	/// unique qualities.
	/// </summary>
	public static string[] slotBgName= new string[] { "equipment_grid_bg", "equipment_grid_blue_bg",
                                                     "equipment_grid_gold_bg", "equipment_grid_orange_bg"};

    public BackpackInit Backpack
	{
		get { return BackpackInit.GetInstance(); }
	}
	/// <summary>
	/// Static, so all slots share one dragged slot and one clicked slot at a time.
	/// </summary>
	public static BackpackSlot mDraggedSlot;
	public static BackpackSlot mClickSlot;
	/// <summary>
	/// Set by subclasses when they redraw; OnDrop redraws the dragged slot when this is false.
	/// </summary>
	public bool isInOpacity = true;
	#region abstract method

	public abstract BackpackSlot Replace(BackpackSlot item);
	public abstract void OnRightButtonClick();
	public abstract void OnLeftButtonClick();
	public abstract void RefreshSlotByEquipAttr(bool isOpacity = true, string bgSpriteName = null);
	#endregion

	#region mouse
	/// <summary>
	/// Show or hide the tooltip.
	/// </summary>
	public virtual void ShowTooltip(bool show)
	{
	}
    public virtual bool DragAvailable()
    {
        return true;
	}

	/// <summary>
	/// Update the texture on the cursor.
	/// </summary>

	void UpdateCursor()
	{
		// The choice follows this slot's type: item slots show the dragged item's sprite, rune
		// stone slots their own icon, and other slots their background and icon together. With no
		// drag the cursor is cleared.
		if (mDraggedSlot != null)
		{
			if (backpackSlotType == BackpackSlotType.BackpackSlotItem)
			{
				BackpackCursor.Set(icon.atlas, mDraggedSlot.attr.spriteName);
			}
			else if (backpackSlotType == BackpackSlotType.BackpackSlotRuneStone)
			{
				BackpackCursor.Set(icon.atlas, icon.spriteName);
			}
			else
			{
				BackpackCursor.Set(background.atlas, background.spriteName, icon.atlas, icon.spriteName);
			}
		}
		else
		{
			BackpackCursor.Clear();
		}
	}

	/// <summary>
	/// An attribute whose slot is eUnknow counts as empty, the same as null.
	/// </summary>
	public static bool IsEquipExist(EquipAttribute attr)
	{
		return attr != null && attr.slot != EquipSlot.eUnknow;
	}
    /// <summary>
    /// Hides the clicked slot's tooltip before forgetting it, so no tooltip stays open without an
    /// owner.
    /// </summary>
    public static void SetClickSlotNone()
    {
        if (mClickSlot != null)
        {
            mClickSlot.ShowTooltip(false);
            mClickSlot = null;
        }
    }

	void OnClick()
	{
        // On left release, clicking the slot that is already clicked does nothing; otherwise the
        // previous slot's tooltip is closed, the subclass handles the click and this slot becomes
        // mClickSlot. On right release the clicked slot is cleared before the subclass's
        // right-click handler runs.
        if (Input.GetMouseButtonUp(0))
        {
            if (mClickSlot != null)
            {
                if (mClickSlot == this)
                {
                    return;
                }
                SetClickSlotNone();
            }
            OnLeftButtonClick();
            mClickSlot = this;
        }
        else if (Input.GetMouseButtonUp(1))
        {
            SetClickSlotNone();
            OnRightButtonClick();
        }

	}

    void OnDrag(Vector2 delta)
	{
        // A drag always closes the clicked slot's tooltip. A new drag starts only if none is
        // running and the subclass allows it, and item slots also need an item.
        SetClickSlotNone();
		if (mDraggedSlot == null && DragAvailable())
        {
            if (backpackSlotType != BackpackSlotType.BackpackSlotItem
				|| (backpackSlotType == BackpackSlotType.BackpackSlotItem && IsEquipExist(attr)))
			{
				// BasedOnDelta lets NGUI decide from the drag distance whether a click is still
				// sent. The subclass's Replace(null) supplies the dragged slot, and for a real
				// item the backpack checks which equipment slots accept its slot type.
				UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
				mDraggedSlot = Replace(null);
                if (mDraggedSlot != null && IsEquipExist(mDraggedSlot.attr))
                {
                    Backpack.CheckEquipTypeAvailable(mDraggedSlot.attr.slot);
                }
				UpdateCursor();
			}
		}
	}

	/// <summary>
	/// Item dragging operation finished -- either successful or not.
	/// </summary>

	void OnDrop(GameObject go)
	{
		// The target's Replace receives the dragged slot; if the returned slot carries the same
		// attribute that was dragged, the drop counts as no change and the error sound plays. The
		// dragged slot is redrawn at full opacity when nothing changed or it was left translucent,
		// and then the drag, the equipment-slot selection and the cursor are reset in that order.
		if (mDraggedSlot == null) return;
        Debug.Log("OnDrop go " + go + "self name :" + this.name);
		EquipAttribute dragAttr = mDraggedSlot == null ? null : mDraggedSlot.attr;
		BackpackSlot target = Replace(mDraggedSlot);
		EquipAttribute targetAttr = target == null ? null : target.attr;
		bool hasnotChanged = targetAttr == dragAttr;
		if (hasnotChanged)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}

		if (mDraggedSlot != null)
		{
			if (mDraggedSlot.isInOpacity == false ||  hasnotChanged)
			{
				mDraggedSlot.RefreshSlotByEquipAttr(true);
			}
		}

		mDraggedSlot = null;

		if (Backpack != null)
		{
			Backpack.SetEquipSlotSelectNone();
		}
		UpdateCursor();
    }

    public void CancelDrag()
    {
        // Ends a drag by dropping it onto this slot itself.
        OnDrop(this.gameObject);
    }
	#endregion

    public void SetAlpha(float a)
    {
		icon.alpha = a;
    }

	public int FindEmptyItemPositionByHero(Hero hero)
	{
		// Returns the first null index in the hero's item list, or -1 when there is none.
		int position = -1;
		for (int i = 0; i < hero.itemList.Count; i++)
		{
			if (hero.itemList[i] == null)
			{
				position = i;
				break;
			}
		}
		return position;
	}

	public bool CanHandEquip(EquipSlot slotType, EquipAttribute equipAttr)
	{
		// Only two cases are refused: a two-handed weapon into the main hand while the off hand
		// holds something, and any item into the off hand while the main hand holds a two-handed
		// weapon. Empty attributes and every other slot pass.
		if (IsEquipExist(equipAttr))
		{
			Hero hero = Hero.GetCurHero();
			if (slotType == EquipSlot.eMainHand)
			{
				if (equipAttr.weaponByHand == WeaponByHand.eTwoHanded && hero.equipList[(int)EquipSlot.eHelpHand] != null)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			else if (slotType == EquipSlot.eHelpHand)
			{
				EquipAttribute holdInMainHand = hero.equipList[(int)EquipSlot.eMainHand];
                if (IsEquipExist(holdInMainHand) && holdInMainHand.weaponByHand == WeaponByHand.eTwoHanded)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			else
			{
				return true;
			}
		}
		else
		{
			return true;
		}
    }




    /// <summary>
    /// 换装备之后再摘到背包里的时候，背包里的格子已经装满了的话，不能摘掉已经装备的左右手武器
    /// </summary>
	public bool DropIfCanNotHandEquip(BackpackInit backpack)
	{
		// Moves both equipped hand items, main hand first, into the first free item positions.
		// This happens only when at least one hand is filled and there are enough free positions
		// for all of them; otherwise nothing changes and false is returned. With both hands filled
		// and one free position, needPosCount is 2, so the result is false.
		Hero hero = Hero.GetCurHero();
		List<int> emptyPositions = new List<int>();
		for (int i = 0; i < hero.itemList.Count; i++)
		{
			if (hero.itemList[i] == null)
			{
				emptyPositions.Add(i);
			}
		}
		int needPosCount = 0;
		if (hero.equipList[(int)EquipSlot.eMainHand] != null)
		{
			needPosCount++;
		}
		if (hero.equipList[(int)EquipSlot.eHelpHand] != null)
		{
			needPosCount++;
		}

		if (emptyPositions.Count >= needPosCount && needPosCount > 0)//背包里面有足够的空位可以保存换下来的装备
		{
			// This variable holds the main-hand item here and is reused for the off-hand item
			// below.
			EquipAttribute helpEquip = hero.equipList[(int)(EquipSlot.eMainHand)];

			if (helpEquip != null)
			{
				int targetPos = emptyPositions[0];
				emptyPositions.RemoveAt(0);

				// Each move updates the backpack item and equipment slots, the hero's two lists,
				// the equipment database record and the item's equipped slot, then redraws the
				// emptied equipment slot.
				BackpackItemSlot item = backpack.itemSlotList[targetPos];
				BackpackEquipSlot equip = backpack.equipSlotList[(int)(EquipSlot.eMainHand)];
				item.attr = helpEquip;
				equip.attr = null;
				hero.equipList[(int)EquipSlot.eMainHand] = null;
				helpEquip.GetOff(true);
				hero.itemList[targetPos] = helpEquip;
				EquipDatabase.UpdateEquip(helpEquip.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
				helpEquip.curEquipedSlot = EquipSlot.eUnknow;
				equip.RefreshSlotByEquipAttr(true);
			}

			helpEquip = hero.equipList[(int)(EquipSlot.eHelpHand)];
			if (helpEquip != null)
			{
				int targetPos = emptyPositions[0];
				emptyPositions.RemoveAt(0);

				BackpackItemSlot item = backpack.itemSlotList[targetPos];
				BackpackEquipSlot equip = backpack.equipSlotList[(int)(EquipSlot.eHelpHand)];
				item.attr = helpEquip;
				equip.attr = null;
				hero.equipList[(int)EquipSlot.eHelpHand] = null;
				helpEquip.GetOff(true);
				hero.itemList[targetPos] = helpEquip;
				EquipDatabase.UpdateEquip(helpEquip.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
				helpEquip.curEquipedSlot = EquipSlot.eUnknow;
				equip.RefreshSlotByEquipAttr(true);
			}

            // The backpack's item list and attributes are refreshed once, after both moves.
            backpack.RefreshItemList();
            backpack.RefreshAttrbuite();
            return true;
        }
        return false;
    }
}
