/*
 * A selectable reward choice in the dungeon reward panel. Setting Attr fills the label with "+"
 * and the amount for HP, MP and coin, or with a localized shop name for shop types. DoRewardByType
 * gives that reward to the current hero or opens the matching backpack shop. A click or gamepad
 * selection sets rewardPanel.Select to this button, and Select and UnSelect swap the button
 * sprite.
 */
using UnityEngine;

public class DungeonRewardButton : UISelectButton, IJoyStickButton
{
	public CommonTooltipDungeonReward rewardPanel;
	public BonusType type;
	public UILabel label;
	public UIButton button;
	private BonusAttribute mAttr;

	public BonusAttribute Attr
	{
		get
		{
			return mAttr;
		}
		set
		{
			mAttr = value;

			// Setting null clears the stored attribute but leaves the old label text.
			if (value != null)
			{
				switch (value.type)
				{
					case BonusType.eHp:
						// A value of 50 shows as "+50".
						label.text = "+" + value.val;
						break;
					case BonusType.eMp:
						label.text = "+" + value.val;
						break;
					case BonusType.eCoin:
						label.text = "+" + value.val;
						break;
					case BonusType.eEquipShop:
						label.text = Localization.Get("bp_shop_equip");
						break;
					case BonusType.eRuneStone:
						label.text = Localization.Get("bp_shop_rune_stone");
						break;
					case BonusType.ePropShop:
						label.text = Localization.Get("bp_shop_prop");
						break;
					case BonusType.eSkillShop:
						label.text = Localization.Get("bp_shop_skill");
						break;
				}
			}
		}
	}

	public override void Select()
	{
		button.normalSprite = "reward_button_03";
	}

	public override void UnSelect()
	{
		button.normalSprite = "reward_button_01";
	}

	public void OnClick()
	{
		rewardPanel.Select = this;
	}

	public void DoRewardByType()
	{
		// Attr must be set before this call. Bonus types without a case do nothing.
		switch (Attr.type)
		{
			case BonusType.eHp:
				Hero.curHero.RestoreHp(Attr.val);
				break;
			case BonusType.eMp:
				Hero.curHero.RestoreMagic(Attr.val);
				break;
			case BonusType.eCoin:
				Hero.curHero.PickUpCoin(Attr.val, true);
				break;
			case BonusType.eEquipShop:
				BackpackInit.Instance.Show(BackpackType.eEquipShop);
				break;
			case BonusType.eRuneStone:
				BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone);
				break;
			case BonusType.ePropShop:
				BackpackInit.Instance.Show(BackpackType.ePropShop);
				break;
			case BonusType.eSkillShop:
				BackpackInit.Instance.Show(BackpackType.eSkillShop);
				break;
		}
	}

	public void JoyStickSelect()
	{
		rewardPanel.Select = this;
	}

	public void JoyStickUnSelect()
	{
	}

	public bool JoyStickIsActive()
	{
		// activeSelf ignores whether parent objects are active.
		return this.gameObject.activeSelf;
	}

	public void JoyStickClick()
	{
	}
}
