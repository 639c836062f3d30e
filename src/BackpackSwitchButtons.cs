/*
 * Switches the hero between the main weapon set (1) and the backup set (2). Each switch clears the
 * clicked slot and returns early if that set is already in use. It then has the hero swap, copies
 * the new hand items into the backpack's main-hand and off-hand slots, redraws them and the whole
 * backpack, and lights the sprites of the active set.
 */
using UnityEngine;

public class BackpackSwitchButtons : CommonClickButton
{
	public UISprite mainHand1;
	public UISprite helpHand1;
	public UISprite mainHand2;
	public UISprite helpHand2;

	public BackpackInit backpack;

	public void OnSwitchTo1Click()
	{
        BackpackSlot.SetClickSlotNone();
		Hero hero = Hero.GetCurHero();
		if (!hero.isUsingBackupEquip)
			return;
		hero.SwitchEquipFromBackup(false);
		BackpackEquipSlot mainHandSlot = backpack.equipSlotList[(int)(EquipSlot.eMainHand)];
        BackpackEquipSlot helpHandSlot = backpack.equipSlotList[(int)(EquipSlot.eHelpHand)];
		mainHandSlot.attr = hero.equipList[(int)EquipSlot.eMainHand];
        helpHandSlot.attr = hero.equipList[(int)EquipSlot.eHelpHand];
        helpHandSlot.RefreshSlotByEquipAttr(true);
        mainHandSlot.RefreshSlotByEquipAttr(true);
        backpack.RefreshAll();
		RefreshSwitchTo1();
	}

	public void OnSwitchTo2Click()
	{
        BackpackSlot.SetClickSlotNone();
        Hero hero = Hero.GetCurHero();
		if (hero.isUsingBackupEquip)
			return;
		hero.SwitchEquipFromBackup(true);
		BackpackEquipSlot mainHandSlot = backpack.equipSlotList[(int)(EquipSlot.eMainHand)];
		BackpackEquipSlot helpHandSlot = backpack.equipSlotList[(int)(EquipSlot.eHelpHand)];
		mainHandSlot.attr = hero.equipList[(int)EquipSlot.eMainHand];
		helpHandSlot.attr = hero.equipList[(int)EquipSlot.eHelpHand];
		helpHandSlot.RefreshSlotByEquipAttr(true);
		mainHandSlot.RefreshSlotByEquipAttr(true);
		backpack.RefreshAll();
		RefreshSwitchTo2();
	}

	void RefreshSwitchTo1()
	{
		mainHand1.spriteName = "1_on";
		helpHand1.spriteName = "1_on";
		mainHand2.spriteName = "2_off";
		helpHand2.spriteName = "2_off";
	}

	void RefreshSwitchTo2()
	{
		mainHand1.spriteName = "1_off";
		helpHand1.spriteName = "1_off";
		mainHand2.spriteName = "2_on";
		helpHand2.spriteName = "2_on";
	}

	/// <summary>
	/// Sets the indicators from the hero's current set without switching anything.
	/// </summary>
	public void RefreshDisplay()
	{
		if (Hero.GetCurHero().isUsingBackupEquip)
		{
			RefreshSwitchTo2();
		}
		else
		{
			RefreshSwitchTo1();
		}
	}
}
