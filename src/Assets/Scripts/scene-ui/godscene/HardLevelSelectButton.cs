/*
 * Difficulty button that, when selected, sets GameData.sceneMode, updates the scene's label and
 * tween, and saves the mode to PlayerPrefs. On Start, the button whose mode matches the saved
 * value (1 if none is saved) selects itself through the scene.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class HardLevelSelectButton : UISelectButton {

	public SceneMode mode;
	public GodSelectScene scene;
	private UIButton mButton;

	void Awake()
	{
		mButton = GetComponent<UIButton>();
	}

	// Use this for initialization
	void Start () {
		if (mode == (SceneMode)PlayerPrefs.GetInt("SceneMode", 1))
		{
			OnClick();
		}
	}
	
	public override void Select ()
	{
		mButton.Select = true;
		GameData.sceneMode = mode;
		GameData.CheckSceneMode();
		if (mode == SceneMode.eNormal)
		{
			scene.difficultyLevelLabel.text = Localization.Get("cm_difficulty_level_easy");
		}
		else if (mode == SceneMode.eNightmare)
		{
			scene.difficultyLevelLabel.text = Localization.Get("cm_difficulty_level_noraml");
		}
		if (mode == SceneMode.eHell)
		{
			scene.difficultyLevelLabel.text = Localization.Get("cm_difficulty_level_hard");
		}
		scene.difficultyLevelTween.PlayForward();
		// Saved here so that Start can restore this choice the next time the scene opens.
		PlayerPrefs.SetInt("SceneMode", (int)mode);
	}
	
	public override void UnSelect ()
	{
		mButton.Select = false;
	}
	
	private void OnClick()
	{
		scene.SelectHardLevel = this;
	}
	
}
