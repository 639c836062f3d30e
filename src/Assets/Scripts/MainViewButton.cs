/*
 * Handles the main view's buttons. It crossfades between the two background music tracks over two
 * seconds, opens the hero, team or shop panels by name through a loading tooltip, and opens the
 * feedback page in the browser.
 */
using UnityEngine;

public class MainViewButton : CommonClickButton
{
    public MainScene mainScene;

    public void OnToHeroSelectClick()
    {
        AudioManager.GetInstance().PlayGradientVolume("mainbg", 1f, 0f, 2f, false);
        AudioManager.GetInstance().PlayGradientVolume("mainbg2", 0f, 1f, 2f, false);
    }

    public void OnSwitchHeroClick()
    {
        CommonTooltip.Instance.ShowLoading("hero_select", true, true, null);
    }

    public void OnFriendClick()
    {
        CommonTooltip.Instance.ShowLoading("team_select", true, true, null);
    }

    /// <summary>
    /// The shop does not open once the trial has expired.
    /// </summary>
    public void OnShopButtonClick()
    {
        if (GameData.isTrialExpire)
        {
            return;
        }
        CommonTooltip.Instance.ShowLoading("shop", true, true, null);
    }

    public void OnFeedbackButtonClick()
    {
        Application.OpenURL("http://feedback.example/");
    }

    /// <summary>
    /// The reverse of OnToHeroSelectClick: "mainbg" fades back in and "mainbg2" fades out.
    /// </summary>
    public void OnBacktoMainPanelClick()
    {
        AudioManager.GetInstance().PlayGradientVolume("mainbg", 0f, 1f, 2f, false);
        AudioManager.GetInstance().PlayGradientVolume("mainbg2", 1f, 0f, 2f, false);
    }
}
