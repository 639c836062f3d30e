/*
 * Runs the god-worship scene. It shows each god's unlocked or broken sprite and opens a worship
 * tooltip for an unlocked god. On confirmation it charges gold and binds the hero to the chosen
 * god. It also lets the player leave, or enter the endless or broken door modes. God buttons route
 * through OnGodClickByType, and the tooltip calls back into OnGodBoxSelect or OnHintButtonClick
 * with this scene as listener. Joystick input is handled while the scene is registered with
 * GameControl, between OnEnable and OnDisable.
 */
using UnityEngine;

public class GodSelectScene : MonoBehaviour, IJoyStickPanel {

	/// <summary>
	/// Holds the god awaiting confirmation; it is set on click and read by OnGodBoxSelect.
	/// </summary>
	private GodAttribute curSelectAttr;
	
	/// <summary>
	/// Set after a successful worship so that later god clicks are ignored.
	/// </summary>
	private bool isUsed = false;

	public GodSelectItem[] godItem;

	public UIAtlas godSpriteAtlas;

	public JoyStickButtonCollection joyStickButtons;

	/// <summary>
	/// Records which door opened the hint tip so that OnHintButtonClick picks the matching game
	/// mode.
	/// </summary>
	private bool mIsEndlessClick;

	// Use this for initialization
	void Start () {
	    // Any god already followed is dropped first through BetrayalByNoDebuff.
	    if (GodAttribute.curGod != null) {
			GodAttribute.curGod.BetrayalByNoDebuff();
		}
		bool flag = true;
		// The eBanGodRef conquer hides every god item instead of setting sprites.
		if (GameData.selectedConquer == ConquerType.eBanGodRef)
		{
			flag = false;
		}
		for (int i = 0; i < godItem.Length; i++) {
			if (flag)
			{
				GodAttribute godAttr = GodAttribute.GetByType(godItem[i].type);
				if(godAttr.isUnlock)
				{
					godItem[i].sprite.spriteName = godAttr.spriteName;
				}
				else
				{
					godItem[i].sprite.spriteName = godAttr.spriteNameBroken;
				}
			}
			else
			{
				godItem[i].gameObject.SetActive(false);
			}
		}
		BackpackInit.Instance.Reset(false);
		// Downthrow and infinite conquests hide the difficulty picker and force nightmare mode.
		if (GameData.selectedConquer == ConquerType.eDownthrowMode ||
		    GameData.selectedConquer == ConquerType.eInfiniteMode) {
			hardSelectObj.SetActive(false);
			GameData.sceneMode = SceneMode.eNightmare;
			GameData.CheckSceneMode();
		} else {
			hardSelectObj.SetActive(true);
		}
		
		joyStickButtons.Reset();
	}


	
	
	void OnGodClickByType(GodType type)
	{
		if (!isUsed) {
			curSelectAttr = GameData.godMap[type];
			if (curSelectAttr != null && curSelectAttr.isUnlock) {
				// The tip fills in the god's detail, its first buff, its first extra debuff and
				// the gold cost.
				string altertInfo = string.Format (Localization.Get ("at_god_worship_tip"), curSelectAttr.detail, curSelectAttr.buffList [0].detail, curSelectAttr.extraDebuffList [0].detail, curSelectAttr.GetOutSatiGold ());
				CommonTooltip.Instance.ShowGodBox (true, godSpriteAtlas, curSelectAttr.spriteName, altertInfo, curSelectAttr.GetOutSatiGold (), this);
			}
		}
	}
	
	public void OnGodBoxSelect()
	{
		// PickUpCoin receives the negated cost, and the hero worships the god only when it returns
		// true.
		if (Hero.curHero.PickUpCoin (-curSelectAttr.GetOutSatiGold (), true)) {
			Hero.GetCurHero ().Sati2God (curSelectAttr, false);
			Singleton2Mono<AudioManager>.GetInstance().PlayBelieveGod();
			if (!GameData.FirstWorshipGodTipShowed)
			{
				CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_have_believe_god"), curSelectAttr.name, curSelectAttr.ringName), 3f, false);
			}

			isUsed = true;

			// The chosen god gets its highlight sprite, and every other item is tinted gray.
			for (int i = 0; i < godItem.Length; i++) {
				if (godItem[i].type == curSelectAttr.type) {
					godItem[i].sprite.spriteName = curSelectAttr.spriteNameHL;
				} else {
					godItem[i].sprite.color = Color.gray;
				}
			}
		} else {
			// On failure curSelectAttr stays set and isUsed stays false, so the player can try
			// again.
			CommonTooltip.Instance.ShowToast (string.Format (Localization.Get ("at_can_not_believe_god"), curSelectAttr.GetOutSatiGold (), 3), 3f, false);
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}

	}
	
	public void OnRockGodClick()
	{
		OnGodClickByType(GodType.eGodOfRock);
	}
	
	public void OnContractGodClick()
	{
		OnGodClickByType(GodType.eGodOfContract);
	}
	
	public void OnRevengeGodClick()
	{
		OnGodClickByType(GodType.eGodOfRevenge);
	}
	
	public void OnMagicGodClick()
	{
		OnGodClickByType(GodType.eGodOfMagic);
	}
	
	public void OnGoblinGodClick()
	{
		OnGodClickByType(GodType.eGodOfGoblin);
	}
	
	public void OnCureGodClick()
	{
		OnGodClickByType(GodType.eGodOfCure);
	}
	
	public void OnCombatGodClick()
	{
		OnGodClickByType(GodType.eGodOfCombat);
	}
	
	public void OnDesolationGodClick()
	{
		OnGodClickByType(GodType.eGodOfDesolation);
	}
	
	public void OnEvilGodClick()
	{
		OnGodClickByType(GodType.eGodOfEvil);
	}
	
	public void OnExitClick()
	{
		DiabloScene.GotoLevel(1, null);
	}
	

	
	public void OnEndlessClick()
	{
		mIsEndlessClick = true;
		// Before the game is passed, the tip shows only a confirm button and is given no listener
		// instead of this scene.
		if (GameData.CheckGamePass()) {
			CommonTooltip.Instance.ShowHintTip (true, Localization.Get ("cm_endless_mode"), Localization.Get ("at_endless_door_tip"), Localization.Get ("cm_confirm"), Localization.Get ("cm_cancel"), this);
		} 
		else {
			CommonTooltip.Instance.ShowHintTip (true, Localization.Get ("cm_endless_mode"), Localization.Get ("at_endless_door_tip"), Localization.Get ("cm_confirm"), null, null);
		}
	}
	
	public void OnDisappearClick()
	{
		mIsEndlessClick = false;
		if (GameData.CheckGamePass()) {
			CommonTooltip.Instance.ShowHintTip (true, Localization.Get ("cm_broken_mode"), Localization.Get ("at_broken_door_tip"), Localization.Get ("cm_confirm"), Localization.Get ("cm_cancel"), this);
		} 
		else {
			CommonTooltip.Instance.ShowHintTip (true, Localization.Get ("cm_broken_mode"), Localization.Get ("at_broken_door_tip"), Localization.Get ("cm_confirm"), null, null);
		}
	}
	
	/// <summary>
	/// Index 0 sets the game mode from mIsEndlessClick and loads level 1; any other index does
	/// nothing.
	/// </summary>
	public void OnHintButtonClick(int index)
	{
		if (index == 0)
		{
			if (mIsEndlessClick)
			{
				GameData.gameMode = GameMode.eInfinite;
			}
			else
			{
				GameData.gameMode = GameMode.eDownthrow;
			}
			DiabloScene.GotoLevel(1, null);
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

	public void ProcessJoyStickInput()
	{
		// Button A clicks the focused button; otherwise the sign of the left stick's X value steps
		// the selection forward or back.
		if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0f)
		{
			joyStickButtons.Current.JoyStickClick();
		}
		else
		{
			float pos = GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX);
			if (pos > 0)
			{
				joyStickButtons.SelectNext(true);
			}
			else if (pos < 0)
			{
				joyStickButtons.SelectNext(false);
			}
		}
	}

	
	#region 难度选择
	
	public GameObject hardSelectObj;
	
	public TweenAlpha difficultyLevelTween;

	public UILabel difficultyLevelLabel;
	
	private UISelectButton mSelectHardLevel;

	/// <summary>
	/// The setter unselects the previous button before selecting the new one, so at most one stays
	/// selected through it; assigning null just clears the selection.
	/// </summary>
	public UISelectButton SelectHardLevel {
		get {
			return mSelectHardLevel;
		}
		set {
			if (mSelectHardLevel != null) {
				mSelectHardLevel.UnSelect ();
			}
			mSelectHardLevel = value;
			if (value != null) {
				value.Select ();
			}
		}
	}
	
	#endregion
}
