/*
 * Drives the shop hub screen. Its buttons open the rune word panel, the prop shop and the
 * carry-over panel, let the player pick a hero, and leave for the next level. While enabled, it
 * registers as a scene-priority joystick panel: the A button clicks the current button and
 * horizontal stick motion moves the selection. Start sets normal game mode, tints the shop sprites
 * by lock state, swaps the background music and resets shared UI. Clicking a locked shop records
 * which shop was chosen and shows a confirm tip; OnHintButtonClick then spends 50 coins to unlock
 * it.
 */
using UnityEngine;

public class ShopScene : MonoBehaviour, IJoyStickPanel
{
    public MainSceneSelectHeroPanel selectHeroPanel;
    public UISprite selectHeroSprite;
    public UISprite equipShopSprite;
    public UISprite propShopSprite;
    public UISprite carryOverShop;
    public GameObject runeWordsLight;

    public JoyStickButtonCollection stickButtonCollection;

    #region 遥控器操作符
    /// <summary>
    /// Registers on enable and unregisters on disable, keeping GameControl in step with this
    /// object's active state.
    /// </summary>
    public void OnEnable()
    {
        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eScene);
    }

    public void OnDisable()
    {
        GameControl.GetInstance().UnRegistPanel(this);
    }

    public void ProcessJoyStickInput()
    {
        //选项交互
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0)
        {
            // Returning after the click means a press of A ignores stick movement in the same
            // frame.
            stickButtonCollection.Current.JoyStickClick();
            return;
        }

        float axis = GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX);
        // Only the sign of the axis value matters: positive moves to the next button, negative to
        // the previous one.
        if (axis > 0)
        {
            stickButtonCollection.SelectNext(true);
        }
        else if (axis < 0)
        {
            stickButtonCollection.SelectNext(false);
        }
    }
    #endregion

    public static ShopScene GetInstance()
    {
        return mInstance;
    }

    void Awake()
    {
        // mInstance is set in Awake so GetInstance already works when other objects run Start.
        mInstance = this;
        runeWordsLight.SetActive(false);
    }

    void Start()
    {
        GameData.gameMode = GameMode.eNormal;
        DataInit();
        UIInit();
        stickButtonCollection.Reset();
    }

    private void DataInit()
    {
        // Black marks a locked shop and white an open one.
        equipShopSprite.color = EquipShopLock ? Color.black : Color.white;
        propShopSprite.color = PropShopLock ? Color.black : Color.white;
        carryOverShop.color = CarryOverShopLock ? Color.black : Color.white;
        Singleton2Mono<AudioManager>.GetInstance().PlayMainBg();
        // The two volume fades use opposite endpoints, 1 to 0 for mainbg and 0 to 1 for mainbg2,
        // with the same 2.0 argument.
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg", 1.0f, 0.0f, 2.0f, false);
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg2", 0, 1.0f, 2.0f, false);
    }

    private void UIInit()
    {
        CommonTooltip.Instance.ClearAll();
        HelpBehavior.InitSideBar();
        BuffManagerBase.GetInstance().Clear();
        BackpackInit.Instance.Reset(false);
        SetLevelLabel();
        selectHeroPanel.gameObject.SetActive(false);
    }

    private void SetLevelLabel()
    {
        // The backpack level label is always set to 0.
        int curHellLvl = 0;
        BackpackInit.Instance.SetLevel(curHellLvl);
    }

    public void OnEquipShopClick()
    {
        if (!EquipShopLock)
        {
            // 0 means no rune word has been chosen yet. Otherwise the chosen id is looked up in
            // conquerBaseMap for the toast, so it must be a key there.
            if (GameData.selectedConquer == 0)
            {
                //弹出选择符文提示窗口--点击其中的符文跳转到强化界面(OnRuneWordsClick)
                CommonTooltip.Instance.ShowRuneWordsPanel(true);
            }
            else
            {
                ConquerAttribute att = GameData.conquerBaseMap[GameData.selectedConquer];
                CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_already_use_rune_word"), att.name), 3f);
            }
        }
        else
        {
            // shopSelectIndex tells OnHintButtonClick which shop to unlock: 0 for carry-over, 1
            // for the rune word shop, 2 for the prop shop. The 50 in the message must match the
            // amount deducted there.
            shopSelectIndex = 1;
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_spend_money_to_unlock"), 50, Localization.Get("bp_shop_rune_word")), Localization.Get("cm_confirm"), Localization.Get("cm_close"), this);
        }
    }

    public void OnPropShopClick()
    {
        if (!PropShopLock)
        {
            BackpackInit.Instance.Show(BackpackType.ePropShop);
        }
        else
        {
            shopSelectIndex = 2;
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_spend_money_to_unlock"), 50, Localization.Get("bp_shop_prop")), Localization.Get("cm_confirm"), Localization.Get("cm_close"), this);
        }
    }

    public void OnCarryOverClick()
    {
        if (!CarryOverShopLock)
        {
            CommonTooltip.Instance.ShowCarryOverPanel(true);
        }
        else
        {
            shopSelectIndex = 0;
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_spend_money_to_unlock"), 50, Localization.Get("bp_shop_carry_over")), Localization.Get("cm_confirm"), Localization.Get("cm_close"), this);
        }
    }

    public void OnSelectHero()
    {
        selectHeroPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Index 0 is the confirm button of the hint tip shown with this object as its handler; any
    /// other index does nothing.
    /// </summary>
    public void OnHintButtonClick(int index)
    {
        if (index == 0)
        {
            // PickUpCoin with -50 spends the coins and reports success. Only then is the selected
            // shop unlocked and its sprite turned white; otherwise a not-enough-money toast
            // appears.
            if (Hero.curHero.PickUpCoin(-50, true))
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayUnLockShop();
                if (shopSelectIndex == 0)
                {
                    CarryOverShopLock = false;
                    carryOverShop.color = Color.white;
                }
                else if (shopSelectIndex == 1)
                {
                    EquipShopLock = false;
                    equipShopSprite.color = Color.white;
                }
                else if (shopSelectIndex == 2)
                {
                    PropShopLock = false;
                    propShopSprite.color = Color.white;
                }
            }
            else
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"), 3f);
            }
        }
    }

    public void OnExitClick()
    {
        CommonTooltip.Instance.ShowLoading(GameData.GetDiabloGodLevelName(), true, true);
		
		Hero hero = Hero.GetCurHero();
		// The cap on MagicBltUI.maxLv depends on the hero type: 70 for a Paladin, 60 for any other
		// hero.
		if(hero.heroType==HeroType.ePaladin)
			MagicBltUI.maxLv = 70;			
		else
			MagicBltUI.maxLv = 60;
    }

    public bool CarryOverShopLock
    {
        get
        {
            return false;
        }
        set
        {
            // Stores 1 for locked and 0 for unlocked under this PlayerPrefs key.
            PlayerPrefs.SetInt("carry_over_shop_lock", value ? 1 : 0);
        }
    }

    public bool EquipShopLock
    {
        get
        {
            return false;
        }
        set
        {
            PlayerPrefs.SetInt("equip_shop_lock", value ? 1 : 0);
        }
    }

    public bool PropShopLock
    {
        get
        {
            return false;
        }
        set
        {
            PlayerPrefs.SetInt("prop_shop_lock", value ? 1 : 0);
        }
    }

    //单例
    private static ShopScene mInstance;
    /// <summary>
    /// Which shop a pending unlock refers to; the click handlers set it before the hint tip
    /// appears.
    /// </summary>
    private int shopSelectIndex = 0;
}
