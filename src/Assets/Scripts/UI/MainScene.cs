/// <summary>
/// Hosts the main scene's panels and shows only one at a time: callers hide all through
/// DismissAllPanel, then activate the one they need. Start sets up audio, cursor, frame sync and
/// the backpack, and Update toggles the version label.
/// </summary>
public class MainScene : UnityEngine.MonoBehaviour
{
	public MainSceneMainPanel mainPanel;

	public MainSceneLeaderBoardPanel leaderBoardPanel;

	public MainSceneAboutUs aboutusPanel;

	public UILabel versionLabel;

	public void DismissAllPanel()
	{
		mainPanel.gameObject.SetActive(false);
		leaderBoardPanel.gameObject.SetActive(false);
		aboutusPanel.gameObject.SetActive(false);
	}

	private void Start()
	{
		if (Singleton2Mono<DevelopmentInfo>.GetInstance() != null)
		{
			versionLabel.text = "version: " + Singleton2Mono<DevelopmentInfo>.GetInstance().displayVer;
		}
		Singleton2Mono<AudioManager>.GetInstance().enabled = true;
		Singleton2Mono<DevelopmentInfo>.GetInstance().enabled = true;
		// A vSyncCount of 2 presents every second vertical blank, e.g. 30 frames per second on a
		// 60 Hz display.
		UnityEngine.QualitySettings.vSyncCount = 2;
		CommonTooltip.Instance.ClearAll();
		CustomCursor.Instance.Type = CustomCursorType.eNormal;
		if (BackpackInit.GetInstance() != null)
		{
			BackpackInit.GetInstance().Reset(false);
		}
	}

	private void Update()
	{
		// Ctrl+Alt+V toggles the version label, once per key press because GetKeyDown fires only
		// on the press frame.
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftControl) && UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftAlt) && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.V))
		{
			versionLabel.gameObject.SetActive(!versionLabel.gameObject.activeSelf);
		}
	}
}
