/*
 * Equipment shop slot: a left click makes it the equip shop panel's selection, it redraws itself
 * from its EquipAttribute, and it takes no part in dragging, dropping or right clicks.
 */
using UnityEngine;

public class BackpackSaleEquipSlot : BackpackSlot
{
	public UISprite selected;

	public override void OnLeftButtonClick()
	{
		BackpackEquipShopPanel panel = RSKPanel.GetPanel<BackpackEquipShopPanel>(BackpackInit.equipShopPanel);
		panel.Selected = this;
	}

    /// <summary>
    /// Shows the disable overlay when the current hero fails the item's requirements and picks the
    /// background by quality: normal items use the given background or slotBgName[0], and magic,
    /// rare and unique use fixed entries 1 to 3. An empty attribute hides the icon and overlay.
    /// </summary>
    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
	{
        string spriteBg = string.IsNullOrEmpty(bgSpriteName) ? slotBgName[0] : bgSpriteName;
		Hero hero = Hero.GetCurHero();
		if (IsEquipExist(attr))
		{
			if (!attr.IsfitRequire(hero))
			{
				disableSprite.gameObject.SetActive(true);
			}
			else
			{
				disableSprite.gameObject.SetActive(false);
			}
			icon.gameObject.SetActive(true);
			icon.spriteName = attr.spriteName;
			switch (attr.quality)
			{
				case EquipQuality.eNormal:
                    background.spriteName = spriteBg;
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
			}
            isInOpacity = isOpacity;
		}
		else
		{
			icon.gameObject.SetActive(false);
            background.spriteName = spriteBg;
			disableSprite.gameObject.SetActive(false);
		}
    }

    public override bool DragAvailable()
    {
        return false;
    }

    /// <summary>
    /// Returns null both when a drag would start and when something is dropped, so nothing is ever
    /// swapped into or out of this slot.
    /// </summary>
    public override BackpackSlot Replace(BackpackSlot item)
    {
        return null;
    }

    public override void OnRightButtonClick()
    {
    }
}
