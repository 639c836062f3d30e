/*
 * Grave cell that loads an encrypted hero gift from PlayerPrefs on Start. A left click shows the
 * gift, with hp, mp and up to two pieces of equipment, in a tooltip. The cell also counts how
 * often a vampire hero finds a witch's grave.
 */
using UnityEngine;

public class TombStone : GridBase
{
    public UISprite sprite;
    private HeroGiftInfo gift;
    /// <summary>
    /// Static, so the count is shared by all tombstones and kept between levels while the program
    /// runs.
    /// </summary>
    public static int vampireFindWitchCount = 0;

    public override void OnLeftClick()
    {
        if (gift == null)
        {
            return;
        }
        if (gift.equip1 != null)
        {
            gift.equip1.InitEquipInfo();
        }
        if (gift.equip2 != null)
        {
            gift.equip2.InitEquipInfo();
        }
        CommonTooltip.Instance.ShowTombStoneTip(true, gift.hp, gift.mp, gift.equip1, gift.equip2, gameObject);
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_tomb_stone"), Localization.Get("bt_tomb_stone_detail"), sprite.atlas, sprite.spriteName);
    }

    protected override void Start()
    {
        base.Start();
        UpdateGrids();
        string encryString = PlayerPrefs.GetString("HeroGift");
        // With no saved gift, gift stays null and left clicks do nothing.
        if (string.IsNullOrEmpty(encryString))
        {
            return;
        }

        string gameData = CommonUtils.DecryptData(encryString);
        gift = HeroGiftInfo.ParseToObject(gameData);
        if (gift != null)
        {
            if (Hero.GetCurHero().heroType == HeroType.eVampire
                && gift.type == HeroType.eWitch)
            {
                ++vampireFindWitchCount;                
            }
            // Checked after every successful parse: the third vampire-finds-witch grave sets the
            // condition, and later graves set it again.
            if (vampireFindWitchCount >= 3)
            {
                GameData.SetCondState(QuestEventCondType.eFindWitchBody_GT_3, true);
            }
            UnityEngine.Debug.Log("VampireFindWitchCount => " + vampireFindWitchCount);
            EventManager.CheckEventTriggerByType(QuestEventType.eAwaken);
        }
    }
}
