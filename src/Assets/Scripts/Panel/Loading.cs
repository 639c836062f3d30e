/// <summary>
/// Holds static helpers that tear down or reset game state and load the main or shop scene through
/// the shared loading screen.
/// </summary>
public class Loading : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject monsterPrefab;

	public UnityEngine.GameObject monsterPrefab80;

	public UnityEngine.GameObject monsterPrefab120;

	private void OnClick()
	{
		CommonTooltip.Instance.ShowLoading("map_select", true, true, null);
	}

	public static void QuitAll()
	{
		// The dialogue object is found by name and destroyed only if it exists, so calling this
		// without it is harmless.
		UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("Dialogue Manager");
		if (!((UnityEngine.Object)gameObject == (UnityEngine.Object)null))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		// Outside the tutorial and before the first level, clearing the pause flag hides the main
		// menu's Continue button, which needs a non-zero flag.
		if (GameData.curSceneType != SceneType.eTutorial && GameData.GetCurrentLevel() < 1)
		{
			UnityEngine.PlayerPrefs.SetInt("GamePause", 0);
		}
		GameData.ResetAllData();
		SkillUI.Uninit();
		PropUI.Uninit();
		PassiveSkillUI.Uninit();
		BuffManagerBase.GetInstance().Clear();
		BloodItem.Reset();
		Hero.UninitCurHero();
		UnityEngine.Object.Destroy(GameData.currentBar);
		GameData.hasKillAllMonsterBeforeLevel = true;
		GameData.isNewGame = true;
	}

	/// <summary>
	/// Both scene helpers pass the optional callback on to ShowLoading, which receives it as the
	/// code to run before the scene change.
	/// </summary>
	public static void GotoMainScene(OnChangeSceneBefore before = null)
	{
		CommonTooltip.Instance.ShowLoading(GameData.GetMainLevelName(), true, true, before);
	}

	public static void GotoShopScene(OnChangeSceneBefore before = null)
	{
		CommonTooltip.Instance.ShowLoading(GameData.GetDiabloShopLevelName(), true, true, before);
	}

	/// <summary>
	/// The caller's callback runs first; shop props and conquer are copied before the reset calls,
	/// and the hero's attributes are rebuilt last, after every subsystem has been cleared.
	/// </summary>
	public static void ResetScene(bool isInShop = false, OnChangeSceneBefore before = null)
	{
		GotoShopScene(delegate
		{
			before?.Invoke();
			if (isInShop)
			{
				GameData.propListInShop = PropUIManager.GetPropList();
				GameData.conquerInShop = GameData.selectedConquer;
			}
			GameData.ResetAllData();
			PropUI.Uninit();
			SkillUI.Uninit();
			PassiveSkillUI.Uninit();
			BuffManagerBase.GetInstance().Clear();
			GameData.ResetCurrentLevel();
			UnityEngine.Object.Destroy(GameData.currentBar);
			GameData.hasKillAllMonsterBeforeLevel = true;
			GameData.isNewGame = true;
			Hero.GetCurHero().InitAttr(true, true, true);
		});
	}
}
