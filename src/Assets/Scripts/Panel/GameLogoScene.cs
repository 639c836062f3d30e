/// <summary>
/// Drives the logo screen: it warns when cloud storage is enabled but failed to initialise, sets
/// the enter button's sprites by language, and starts loading the main level when entered. Gamepad
/// input reaches it through GameControl only while the panel is enabled.
/// </summary>
public class GameLogoScene : UnityEngine.MonoBehaviour, IJoyStickPanel
{
	public UIButton enterBtn;

	private static bool isCanEnterMainScene = true;

	private void Awake()
	{
		CommonTooltip.Instance.ClearAll();
		// The warning appears only when cloud storage is enabled and its initialisation did not
		// succeed.
		if (!SteamWork.isCloudInitSuccessful && SteamWork.isCloudEnable)
		{
			CommonTooltip.Instance.ShowHintTip(show: true, Localization.Get("cm_tip"), Localization.Get("at_storage_first"), Localization.Get("cm_continue"), Localization.Get("cm_quit"), this);
		}
	}

	public void OnEnterClick()
	{
		if (isCanEnterMainScene)
		{
			// Shows the loading transition toward the main level and starts the asynchronous load
			// through the callback passed to ShowLoading.
			CommonTooltip.Instance.ShowLoading(GameData.GetMainLevelName(), closeWallAnimate: true, openWallAnimate: true, delegate
			{
				AsyncLoader.StartLoad(isChangeLanguage: false);
			});
		}
	}

	public void OnHintButtonClick(int index)
	{
		// Index 1 of the hint dialog quits the application; any other index does nothing here.
		if (index == 1)
		{
			UnityEngine.Application.Quit();
		}
	}

	private void Start()
	{
		Singleton2Mono<AudioManager>.GetInstance().PlayMainBg();
		if (GameData.isChinese)
		{
			enterBtn.normalSprite = "enter_button";
			enterBtn.hoverSprite = "enter_button_01";
			enterBtn.pressedSprite = "enter_button_01";
			enterBtn.disabledSprite = "enter_button";
		}
		else
		{
			enterBtn.normalSprite = "enter_button_e";
			enterBtn.hoverSprite = "enter_button_e01";
			enterBtn.pressedSprite = "enter_button_e01";
			enterBtn.disabledSprite = "enter_button_e";
		}
	}

	public void ProcessJoyStickInput()
	{
		// Start takes priority over A, so a single frame reporting both opens the settings only.
		if (GameControl.GetInstance().GetButtonDown(JoyStickControl.Start) != 0f)
		{
			CommonTooltip.Instance.ShowSetting(true, false);
		}
		else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0f)
		{
			enterBtn.JoyStickClick();
		}
	}

	public void OnEnable()
	{
		// Registering on enable and unregistering on disable limits gamepad input to the time the
		// panel is active.
		GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eScene);
	}

	public void OnDisable()
	{
		GameControl.GetInstance().UnRegistPanel(this);
	}
}
