/// <summary>
/// Runs the main menu: it arranges the buttons by tutorial and saved-game state, starts new runs,
/// continues a saved run and opens the other panels and external pages. Starting a run sets the
/// game mode and loads the shop scene with a callback that clears hero data. Gamepad input moves
/// through buttonCollection while the panel is enabled.
/// </summary>
public class MainSceneMainPanel : UnityEngine.MonoBehaviour, IJoyStickPanel
{
	private uint _PurchaseCheckCount;

	private float _PurchaseCheckTimer;

	public MainScene mainScene;

	public UILabel expireLabel;

	public UIGrid grid;

	public UnityEngine.GameObject continueBtnObj;

	public UnityEngine.GameObject tutorialBtnObj;

	public UnityEngine.GameObject exitBtnObj;

	public UnityEngine.GameObject twitterObj;

	public UnityEngine.GameObject weiboObj;

	public UnityEngine.GameObject facebookObj;

	public UnityEngine.GameObject purchaseObj;

	public JoyStickButtonCollection buttonCollection;

	private void Start()
	{
		exitBtnObj.gameObject.SetActive(value: false);
		Singleton2Mono<AudioManager>.GetInstance().PlayMainBg();
		// Tutorial and Continue stay hidden until the tutorial has been shown once; with fewer
		// buttons the grid uses taller cells of 75.
		if (GameData.hasTutorialForceShowed)
		{
			tutorialBtnObj.SetActive(value: true);
			grid.cellHeight = 45f;
			// Continue appears only when the pause flag is non-zero and the stash string is
			// non-empty, which QuitAll prevents by setting the flag to 0.
			if (UnityEngine.PlayerPrefs.GetInt("GamePause") != 0 && UnityEngine.PlayerPrefs.GetString("RSKStash", string.Empty).Length > 0)
			{
				grid.cellHeight = 45f;
				continueBtnObj.SetActive(value: true);
			}
			else
			{
				grid.cellHeight = 45f;
				continueBtnObj.SetActive(value: false);
			}
		}
		else
		{
			tutorialBtnObj.SetActive(value: false);
			continueBtnObj.SetActive(value: false);
			grid.cellHeight = 75f;
		}
		// The grid is repositioned and the gamepad collection reset after buttons are shown or
		// hidden, so the layout and selection follow the visible set.
		grid.Reposition();
		buttonCollection.Reset();
	}

	private void Update()
	{
		// Once a purchase is recorded the purchase button is hidden, checked each frame.
		if (GoogleIAPManager.isPurchase)
		{
			purchaseObj.SetActive(value: false);
		}
	}

	public void OnHintButtonClick(int index)
	{
		// Index 0 is the confirm choice of the start-over dialog, which starts a normal run.
		if (index == 0)
		{
			GotoSelectView(GameMode.eNormal);
		}
	}

	public void OnStartBtnClick()
	{
		if (GameData.hasTutorialForceShowed)
		{
			// When a saved run exists, starting a new one first asks for confirmation in a hint
			// dialog.
			if (continueBtnObj.activeSelf)
			{
				CommonTooltip.Instance.ShowHintTip(show: true, Localization.Get("cm_tip"), Localization.Get("at_start_but_continue_exist"), Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);
			}
			else
			{
				GotoSelectView(GameMode.eNormal);
			}
		}
		else
		{
			// Until the tutorial has been shown, Start loads the tutorial level instead of a run.
			CommonTooltip.Instance.ShowLoading(GameData.GetDiabloTutorialLevelName(), true, true, null);
		}
	}

	public void OnLeaderBoardBtnClick()
	{
		if (!GameData.isTrialExpire)
		{
			// Requests the top 100 entries of the global board, unless the trial has expired.
			Singleton2Mono<SteamWork>.GetInstance().GetLeaderboardData("RSK", LeaderboardType.eGlobal, 100);
		}
	}

	public void OnGameCenterClick()
	{
		SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.ShowAchievementsUI();
		UnityEngine.Debug.Log("Show Achievements UI");
	}

	public void OnContinueClick()
	{
		if (!GameData.isTrialExpire)
		{
			// Continuing marks the run as not new and enters level 0 as a first entry.
			GameData.isNewGame = false;
			DiabloScene.isFirstEnterScene = true;
			DiabloScene.GotoLevel(0, null);
		}
	}

	public void OnDropModeBtnClick()
	{
		GotoSelectView(GameMode.eDownthrow);
	}

	private void GotoSelectView(GameMode mode)
	{
		// An expired trial blocks starting any mode.
		if (GameData.isTrialExpire)
		{
			return;
		}
		GameData.gameMode = mode;
		// This callback runs during the scene change, clearing hero data and marking a new game
		// before the shop scene starts.
		OnChangeSceneBefore before = delegate
		{
			DataFactory.ClearHeroAllInfo();
			GameData.isNewGame = true;
			DiabloScene.isFirstEnterScene = true;
		};
		Loading.GotoShopScene(before);
	}

	public void OnTutorialBtnClick()
	{
		CommonTooltip.Instance.ShowLoading(GameData.GetDiabloTutorialLevelName(), true, true, null);
	}

	public void OnSettingBtnClick()
	{
		CommonTooltip.Instance.ShowSetting(true, false);
	}

	public void OnAboutusClick()
	{
		mainScene.DismissAllPanel();
		mainScene.aboutusPanel.gameObject.SetActive(true);
		mainScene.aboutusPanel.StartScroll();
	}

	public void OnExitClick()
	{
		QuitAppReceiver.GetInstance().OnApplicationQuit();
	}

	/// <summary>
	/// The social and email handlers open external pages or the mail client through the platform's
	/// URL handler.
	/// </summary>
	public void OnWeiboClick()
	{
		UnityEngine.Application.OpenURL("http://weibo.com/u/0000000000");
	}

	public void OnTwitterClick()
	{
		UnityEngine.Application.OpenURL("https://twitter.com/example_studio");
	}

	public void OnFacebookClick()
	{
		UnityEngine.Application.OpenURL("https://www.facebook.com/example_studio");
	}

	public void OnVKClick()
	{
		UnityEngine.Application.OpenURL("https://vk.com/example_studio");
	}

	public void OnEmailClick()
	{
		string url = "info@studio.example";
		UnityEngine.Application.OpenURL("mailto:" + url);
	}

	private string MyEscapeURL(string url)
	{
		// EscapeURL encodes spaces as '+', which is replaced by %20 here.
		return UnityEngine.WWW.EscapeURL(url).Replace("+", "%20");
	}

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
		float buttonDown = GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickY);
		// Positive stick Y moves to the previous button and negative to the next; A clicks the
		// current button only when the stick is idle.
		if (buttonDown > 0f)
		{
			buttonCollection.SelectNext(after: false);
		}
		else if (buttonDown < 0f)
		{
			buttonCollection.SelectNext(after: true);
		}
		else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0f)
		{
			buttonCollection.Current.JoyStickClick();
		}
	}
}
