/*
 * Handles the head bar's hotkeys and buttons for the backpack, the settings menu and swapping
 * equipment sets. A static uiState records which panel a hotkey last opened. Before a hotkey opens
 * its own panel, CheckUIState force-closes a different recorded panel. The static methods reach
 * instance methods through instance, which Start sets, so a HeadUI must have started in the scene.
 */
using UnityEngine;

public class HeadUI : CommonClickButton{
    protected static HotKeyUI uiState;
    private void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Does nothing while no panel is recorded. When state differs from the recorded panel, that
    /// panel is closed with isForceClose set; for example, with the menu recorded, the bag hotkey
    /// calls MenuHotKey(true), which hides the settings.
    /// </summary>
    public static void CheckUIState(HotKeyUI state)
    {
        if(uiState != HotKeyUI.eUnknow)
        {
            if (state != uiState && uiState == HotKeyUI.eBag)
            {
                BagHotKey(true);
            }
            else if (state != uiState && uiState == HotKeyUI.eGenius)
            {
                GenniusHotKey(true);
            }
            else if (state != uiState && uiState == HotKeyUI.eMenu)
            {
                MenuHotKey(true);
            }
        }
    }

    /// <summary>
    /// The force-close path returns before calling CheckUIState and leaves uiState as it is, so
    /// CheckUIState can call it without looping back into itself.
    /// </summary>
    public static void BagHotKey(bool isForceClose = false)
    {
        if (isForceClose)
        {
            BackpackInit.Instance.Close(true);
            return;
        }
        CheckUIState(HotKeyUI.eBag);
        // Toggles the backpack: it opens and records it, or closes it if it is already open.
        if (!BackpackInit.Instance.isOpen)
        {
            BackpackInit.Instance.Show(BackpackType.eBackpack);
            uiState = HotKeyUI.eBag;
        }
        else
        {
            BackpackInit.Instance.Close(true);
        }
    }

    public static void ResetUIState()
    {
        uiState = HotKeyUI.eUnknow;
    }

    public void OnBagButtonClick()
    {
        if (!BackpackInit.Instance.isOpen)
        {
            BackpackInit.Instance.Show(BackpackType.eBackpack);
            uiState = HotKeyUI.eBag;
        }
        else
        {
            BackpackInit.Instance.Close(true);
        }
    }

    public static void SwitchHotKey()
    {
        instance.OnSwitchButtonClick();
    }

	/// <summary>
	/// Swaps between the main and backup equipment, and plays the wearing sound, only while the
	/// backpack is closed.
	/// </summary>
	public void OnSwitchButtonClick() {
        if(!BackpackInit.Instance.isOpen)
        {
            Hero hero = Hero.GetCurHero ();
            hero.SwitchEquipFromBackup (!hero.isUsingBackupEquip);
            Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        }
	}

    public static void GenniusHotKey(bool isForceClose = false)
    {

    }

    public static void MenuHotKey(bool isForceClose = false)
    {
        if (isForceClose)
        {
            CommonTooltip.Instance.ShowSetting(false, true);
            return;
        }
        CheckUIState(HotKeyUI.eMenu);
        // The menu opens only when no alert view and no backpack is showing. Otherwise the key
        // press does nothing beyond the close already done by CheckUIState.
        if (!CommonTooltip.Instance.IsAlertViewOpen() && !BackpackInit.Instance.isOpen)
        {
            instance.OnPauseButtonClick();
            uiState = HotKeyUI.eMenu;
        }
    }

	public void OnPauseButtonClick() {
        CommonTooltip.Instance.ShowSetting(true, true);
        uiState = HotKeyUI.eMenu;
	}

	public void OnGameButtonClick() {
    }

	public void OnTattooBtnClick() {
	}


    protected static HeadUI instance = null;
}
