/// <summary>
/// Shows the about panel and scrolls its slider from top to bottom. StartScroll starts a coroutine
/// that waits 3 seconds, then advances the slider each frame until it reaches 1 or StopScroll
/// clears the flag and stops it.
/// </summary>
public class MainSceneAboutUs : UnityEngine.MonoBehaviour, IJoyStickPanel
{
	public MainScene mainScene;

	public UISlider slider;

	public float scrollDelay;

	public float scrollSpeed;

	public UIButton backBtn;

	private bool mShouldScroll;

	private UnityEngine.Coroutine mScrollRoutine;

	public void OnBackBtnClick()
	{
		mainScene.DismissAllPanel();
		mainScene.mainPanel.gameObject.SetActive(true);
		StopScroll();
	}

	public void StartScroll()
	{
		// The slider is reset to 0 so each opening scrolls from the start.
		slider.value = 0f;
		mShouldScroll = true;
		mScrollRoutine = StartCoroutine(ScrollAboutUs());
	}

	public void StopScroll()
	{
		mShouldScroll = false;
		if (mScrollRoutine != null)
		{
			StopCoroutine(mScrollRoutine);
			mScrollRoutine = null;
		}
	}

	private System.Collections.IEnumerator ScrollAboutUs()
	{
		yield return new UnityEngine.WaitForSeconds(3f);
		while (mShouldScroll)
		{
			// Progress is time-based: with a scroll speed of 0.05 per second, reaching 1 takes
			// about 20 seconds.
			slider.value += scrollSpeed * UnityEngine.Time.deltaTime;
			if (slider.value >= 1f)
			{
				mShouldScroll = false;
			}
			yield return 0;
		}
	}

	public void ProcessJoyStickInput()
	{
		// B triggers the back button, returning to the main panel and stopping the scroll.
		if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0f)
		{
			backBtn.JoyStickClick();
		}
	}

	public void OnEnable()
	{
		GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eScene);
	}

	public void OnDisable()
	{
		GameControl.GetInstance().UnRegistPanel(this);
	}
}
