/*
 * Runs one dungeon level. Start calls DiabloInit, which resets per-level GameData, settles the
 * level number, loads that level's attributes and builds either the boss grid or the normal grid
 * and mask. It then places any tombstone, instantiates the walls, starts the music, sets quest
 * conditions and schedules affix auto-work. GotoLevel is the static way to move to another level;
 * its work runs inside the loading tooltip's callback. Pre-boss scenes poll until the board is
 * cleared and then reveal the boss entry. Under joystick control the scene moves a selection
 * sprite over the grid and forwards button presses as clicks or skill and prop uses.
 */
using PixelCrushers.DialogueSystem;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiabloScene : SceneBase<DiabloScene>, IJoyStickPanel
{
	/// <summary>
	/// Holds the DialogueSystemController; DiabloInit sets its language only while this object is
	/// still inactive, then activates it.
	/// </summary>
	public GameObject dmObj;

	public GameObject wallParent;

	/// <summary>
	/// InitMap picks an index with Random.Range(0, 4), whose int maximum is exclusive, so this
	/// array needs at least four entries.
	/// </summary>
	public GameObject[] normalWallObjs;

	public GameObject acidWallObj;

	public GameObject bombWallObj;

	public GameObject witchWallObj;

	public GameObject tombWallObj;

	public GameObject venomWallObj;

	public GameObject disappearWallObj;

	public UISprite gridSelectedSprite;

	public Camera diabloCamera;

	/// <summary>
	/// Joystick selection cell, with x as the row and y as the column; FitGridSelectSpritePos sets
	/// it and MoveGridSelectSprite steps it.
	/// </summary>
	private Vector2 mGridSelectedMatrix = Vector2.zero;

	/// <summary>
	/// Static, so the value survives scene loads; this class only ever sets it true, and
	/// CheckCompleted's loop exits at once if it already is.
	/// </summary>
	public static bool isCompleted;

	/// <summary>
	/// True until the first DiabloInit finishes; gates GameData.FirstEnterScene and keeps the
	/// zero-kill achievement from firing on the first entry.
	/// </summary>
	public static bool isFirstEnterScene = true;

	/// <summary>
	/// Built lazily by the first CheckConds call and then reused; maps a condition to an inclusive
	/// (min, max) level range.
	/// </summary>
	protected static Dictionary<QuestEventCondType, Vector2> questCondMap;

	/// <summary>
	/// The callback runs the optional hook, stores the new level, then evaluates the kill flag
	/// against GameData.monsterList as it stands at that point, before puppets and the boss entry
	/// are destroyed.
	/// </summary>
	public static void GotoLevel(int level, OnChangeSceneBefore before = null)
	{
		CommonTooltip.Instance.ShowLoading(GameData.GetDiabloLevelName(), true, true, delegate
		{
			if (before != null)
			{
				before();
			}
			int num = level;
			GameData.SetCurrentLevel(num);
			RandomTask.SendLoadNewLevel();
			DiabloScene.CalculateMonsterKill();
			for (int i = 0; i < GameData.puppetList.Count; i++)
			{
				Puppet puppet = (Puppet)GameData.puppetList[i];
				UnityEngine.Object.Destroy(puppet.gameObject);
			}
			if (BossEntry.currentBossEntry != null)
			{
				UnityEngine.Object.Destroy(BossEntry.currentBossEntry.gameObject);
			}
		});
	}

	/// <summary>
	/// Only ever clears the flag: it returns if the flag is already false, and sets it false at the
	/// first monster not in eDied. An empty list leaves it true.
	/// </summary>
	private static void CalculateMonsterKill()
	{
		if (!GameData.hasKillAllMonsterBeforeLevel)
		{
			return;
		}
		for (int i = 0; i < GameData.monsterList.Count; i++)
		{
			Monster monster = GameData.monsterList[i] as Monster;
			if (monster.state != ActorState.eDied)
			{
				GameData.hasKillAllMonsterBeforeLevel = false;
				break;
			}
		}
	}

	protected void SetLevelLabel()
	{
		BackpackInit.Instance.SetLevel(GameData.GetCurrentLevel());
	}

	/// <summary>
	/// Every cell in each row's column range gets a background, and every cell except the centre is
	/// usable. The centre uses integer halves: with 7 rows and 7 columns it is (3, 3).
	/// </summary>
	protected void InitGridsForBoss()
	{
		UnityEngine.Debug.Log("Init boss grids");
		InitGridList(new Vector2(-1f, -1f), new Vector2(-1f, -1f));
		GameObject layerByName = GameData.GetLayerByName("battleLayer0");
		Vector2 vector = new Vector2(GameMacro.gridRows / 2, GameMacro.gridCols / 2);
		for (int i = 0; i < GameMacro.gridRows; i++)
		{
			int num = GameData.GetColumnEndNumByRow(i);
			for (int j = GameData.GetColumnStartNumByRow(i); j < num; j++)
			{
				GenerateGridBg(layerByName, new Vector2(i, j));
				// True unless both the row and the column match the centre, so only the single
				// centre cell is left out.
				if (!((int)vector.x == i) || !((int)vector.y == j))
				{
					GameData.usableGridList.Add(new Vector2(i, j));
				}
			}
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// Registers this instance as the singleton after the base Awake has run.
		Singleton2Mono<DiabloScene>.SetIntance(this);
	}

	protected override void Start()
	{
		base.Start();
		// Initialisation comes first so the grids and level state exist before the completion
		// check and the selection sprite use them.
		DiabloInit();
		if (GameData.IsPreBossScene())
		{
			StartCoroutine(CheckCompleted());
		}
		gridSelectedSprite.gameObject.SetActive(GameData.GetUIControlType() == UIControlType.eJoyStick);
		FitGridSelectSpritePos(GameData.entryVector);
	}

	/// <summary>
	/// Polls every 0.5 s. Once the opened-grid count equals rows times columns (49 on a 7x7 board),
	/// it waits one more second and then requires an empty available-monster list before it marks
	/// the level completed and shows the boss entry.
	/// </summary>
	protected IEnumerator CheckCompleted()
	{
		while (!isCompleted)
		{
			if (GameData.openedGridList.Count == GameMacro.gridRows * GameMacro.gridCols)
			{
				yield return new WaitForSeconds(1f);
				if (GameData.GetAvailableMonsterList().Count == 0)
				{
					isCompleted = true;
					SkillFxManager.ShowBossEntry();
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	protected override void Update()
	{
		base.Update();
	}

	protected override void OnGUI()
	{
		base.OnGUI();
	}

	/// <summary>
	/// Without a special scene one of four normal walls is picked at random. Each special type has
	/// its own wall, and the sniper, ogre, skeleton archer, pumpkin and plague types share the
	/// disappearing wall.
	/// </summary>
	protected override void InitMap()
	{
		GameObject gameObject = null;
		if (SpecialSceneManager.curSpecialScene == null)
		{
			gameObject = UnityEngine.Object.Instantiate(normalWallObjs[UnityEngine.Random.Range(0, 4)]);
		}
		else
		{
			switch (SpecialSceneManager.curSpecialScene.type)
			{
			case SpecialSceneType.eAcid:
				gameObject = UnityEngine.Object.Instantiate(acidWallObj);
				break;
			case SpecialSceneType.eBomb:
				gameObject = UnityEngine.Object.Instantiate(bombWallObj);
				break;
			case SpecialSceneType.eWitch:
				gameObject = UnityEngine.Object.Instantiate(witchWallObj);
				break;
			case SpecialSceneType.eTomb:
				gameObject = UnityEngine.Object.Instantiate(tombWallObj);
				break;
			case SpecialSceneType.eVenom:
				gameObject = UnityEngine.Object.Instantiate(venomWallObj);
				break;
			case SpecialSceneType.eDisappearing:
				gameObject = UnityEngine.Object.Instantiate(disappearWallObj);
				break;
			case SpecialSceneType.eSniper:
			case SpecialSceneType.eOgre:
			case SpecialSceneType.eSkeletonArcher:
			case SpecialSceneType.eScaryPumpkin:
			case SpecialSceneType.ePlagueCannianthus:
				gameObject = UnityEngine.Object.Instantiate(disappearWallObj);
				break;
			}
		}
		// The instance is reparented and its local position and scale are reset, so it sits at the
		// origin of wallParent.
		gameObject.transform.parent = wallParent.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
	}

	private void DiabloInit()
	{
		HelpBehavior.InitSideBar();
		DialogueSystemController component = dmObj.GetComponent<DialogueSystemController>();
		if (!component.gameObject.activeSelf)
		{
			// The dialogue language comes from a table indexed by the configured language enum's
			// integer value.
			component.displaySettings.localizationSettings.language = GameMacro.dialogueLanguage[(int)RuneStoneConfig.GetInstance().language];
			if (RuneStoneConfig.GetInstance().isWithLocalizationTool)
			{
				LocalizationTool.LoadEventWork(component.initialDatabase);
			}
		}
		dmObj.SetActive(true);
		GameData.mainCamera = base.gameObject.GetComponent<Camera>();
		Hero.isRoundCompleted = true;
		MonsterBase.isRoundCompleted = true;
		CommonTooltip.Instance.ClearAll();
		InfoShowFactory.LoadResource();
		MonsterFactory.LoadMonsterResource();
		EventManager.Start();
		// A no-kill entry to a level above 1 unlocks the achievement. This check reads
		// curLvlKilledMonsterCount before GameData.ClearByLevel runs below.
		if (GameData.GetCurrentLevel() > 1 && GameData.curLvlKilledMonsterCount == 0 && !isFirstEnterScene)
		{
			Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH57);
		}
		RandomTask.SendLoadedNewLevel();
		GameData.ClearByLevel();
		NewInfoManager.HideNewInfo();
		// Level 0 means no level is set, so the saved current level for this user is loaded. On
		// level 1 in downthrow mode the caving toast is shown instead.
		if (GameData.GetCurrentLevel() == 0)
		{
			GameData.SetCurrentLevel(UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.jalravikId).curLvl);
		}
		else if (GameData.GetCurrentLevel() == 1)
		{
			if (GameData.gameMode == GameMode.eDownthrow)
			{
				CommonTooltip.Instance.ShowToast(Localization.Get("at_room_caving"), 3f, false);
			}
		}
		UserPlayInfoAttribute.UpdateCurrentLvl(GameData.jalravikId, GameData.GetCurrentLevel());
		// The level is saved to the user's play info, and MaxPastLevel is set to it, before any
		// level-dependent data is loaded.
		GameData.MaxPastLevel = GameData.GetCurrentLevel();
		BackpackInit.Instance.Reset(true);
		SetLevelLabel();
		// Scene attributes, grid settings and monster attributes are loaded here, because the grid
		// building below depends on them.
		GameData.sceneAttr = DataFactory.GetSceneAttrByLvlAndMode(GameData.GetCurrentLevel(), GameData.sceneMode, GameData.gameMode);
		DataFactory.SetGrids();
		GameData.sceneMonsterAttr = MonsterDatabase.GetSceneMonsterAttrByLvel(GameData.GetCurrentLevel(), GameData.gameMode);
		int currentLevel = GameData.GetCurrentLevel();
		switch (GameData.gameMode)
		{
		case GameMode.eNormal:
			GameData.interactiveAttr = InteractiveNormalAttribute.GetTypeListByFloor(currentLevel);
			break;
		case GameMode.eInfinite:
			// Above level 100 the interactive table is looked up with a random floor from 1 to
			// 100; level 137 might use floor 58, while level 42 uses 42. GameData's own level is
			// left unchanged.
			currentLevel = (GameData.GetCurrentLevel() > 100 ? UnityEngine.Random.Range(1, 101) : GameData.GetCurrentLevel());
			GameData.interactiveAttr = InteractiveInfiniteAttribute.GetTypeListByFloor(currentLevel);
			break;
		case GameMode.eDownthrow:
			currentLevel = (GameData.GetCurrentLevel() > 100 ? UnityEngine.Random.Range(1, 101) : GameData.GetCurrentLevel());
			GameData.interactiveAttr = InteractiveDownthrowAttribute.GetTypeListByFloor(currentLevel);
			break;
		}
		GameData.InitSkull();
		// Reaching the maximum floor in normal mode forces a boss battle; isBossBattle can also
		// already be true from elsewhere.
		if (GameData.gameMode == GameMode.eNormal && GameData.GetCurrentLevel() == GameData.GetGameMaxFloor())
		{
			UnityEngine.Debug.Log("Cur level => " + GameData.GetCurrentLevel());
			GameData.isBossBattle = true;
		}
		// Boss levels hide the scene's "mask" object and use the boss grid layout. Other levels
		// build the normal grids and reset MaskControl.
		if (GameData.isBossBattle)
		{
			GameObject gameObject = GameObject.Find("mask");
			if (gameObject != null)
			{
				gameObject.SetActive(false);
			}
			InitGridsForBoss();
		}
		else
		{
			InitGrids();
			MaskControl.instance.Reset();
		}
		GenerateTombStone();
		DMSystem.DoWork();
		if (GameData.isUsingTransfer)
		{
			GameData.isUsingTransfer = false;
			Vector3 positionInGameScene = GridBase.GetPositionInGameScene((int)GameData.entryVector.x, (int)GameData.entryVector.y, 0f);
			SkillFxManager.TransferFx(positionInGameScene);
		}
		if (entryGrid != null)
		{
			GridWork.CheckShowForRemoteMonster(entryGrid);
		}
		// Because isFirstEnterScene is static, FirstEnterScene runs only on the first DiabloInit
		// after it was last true.
		if (isFirstEnterScene)
		{
			GameData.FirstEnterScene();
		}
		isFirstEnterScene = false;
		GameData.GetLayerByName("battleLayer0");
		InitMap();
		// The disappearing special scene shows the same caving toast as level 1 in downthrow mode.
		if (SpecialSceneManager.curSpecialScene != null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eDisappearing)
		{
			CommonTooltip.Instance.ShowToast(Localization.Get("at_room_caving"), 3f, false);
		}
		HeroDatabase.UnlockCheck();
		DataStatistics.SubTotal();
		Hero.FlushArmor();
		DiabloScene.InitSound(GameData.GetCurrentLevel());
		CheckConds();
		if (!GameData.isBossBattle)
		{
			new KillAllMonsterTask().Begin();
		}
		// Data is stashed only once a current hero exists and reports isInit.
		if (Hero.GetCurHero() != null && Hero.GetCurHero().isInit)
		{
			GameData.StashData(false);
		}
		if (GameData.gameMode == GameMode.eDownthrow && GameData.GetCurrentLevel() == 21)
		{
			Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH39);
		}
		if (GameData.gameMode == GameMode.eInfinite && GameData.GetCurrentLevel() == 30)
		{
			Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH42);
		}
		if (GameData.GetCurrentLevel() == 20 && GodAttribute.satiCounts == 0)
		{
			Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH54);
		}
		// Cloud data is saved on every fifth level (5, 10, 15 and so on); level 0 is excluded by
		// the first test.
		if (GameData.GetCurrentLevel() > 0 && GameData.GetCurrentLevel() % 5 == 0)
		{
			Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
		}
		// Affix auto-work is scheduled last, after all level state is in place.
		AutoWork();
	}

	/// <summary>
	/// The range is inclusive and the state is written either way, so it always matches the current
	/// level. With min 5 and max 10, level 10 sets it true and level 11 sets it false.
	/// </summary>
	protected void CheckLvlCond(int min, int max, QuestEventCondType type)
	{
		if (GameData.GetCurrentLevel() >= min && GameData.GetCurrentLevel() <= max)
		{
			GameData.SetCondState(type, true);
		}
		else
		{
			GameData.SetCondState(type, false);
		}
	}

	/// <summary>
	/// Enum values 63 to 108 whose names split on '_' into exactly three parts are mapped, with the
	/// second and third parts parsed as the level range; a name like P_3_7 gives (3, 7). int.Parse
	/// throws if a part is not numeric.
	/// </summary>
	protected void CheckConds()
	{
		if (questCondMap == null)
		{
			questCondMap = new Dictionary<QuestEventCondType, Vector2>();
			for (int i = 63; i < 109; i++)
			{
				QuestEventCondType questEventCondType = (QuestEventCondType)i;
				string[] array = questEventCondType.ToString().Split('_');
				if (array.Length == 3)
				{
					questCondMap.Add(questEventCondType, new Vector2(int.Parse(array[1]), int.Parse(array[2])));
				}
			}
		}
		foreach (QuestEventCondType key in questCondMap.Keys)
		{
			Vector2 vector = questCondMap[key];
			CheckLvlCond((int)vector.x, (int)vector.y, key);
		}
		// This condition is only ever set true here; a count below 20 leaves its previous state as
		// it is.
		if (PlayerPrefs.GetInt("NothingHappenedCounts", 0) >= 20)
		{
			GameData.SetCondState(QuestEventCondType.eNothingHappend_GT_20, true);
		}
		if (GodAttribute.curGod != null)
		{
			GameData.SetCondState(QuestEventCondType.eIsSatiGod, true);
		}
		else
		{
			GameData.SetCondState(QuestEventCondType.eIsSatiGod, false);
		}
		if (GodAttribute.betrayalCounts >= 1)
		{
			GameData.SetCondState(QuestEventCondType.eBetrayalGod_GT_1, true);
		}
		else
		{
			GameData.SetCondState(QuestEventCondType.eBetrayalGod_GT_1, false);
		}
		if (GodAttribute.betrayalCounts >= 2)
		{
			GameData.SetCondState(QuestEventCondType.eBetrayalGod_GT_2, true);
		}
		else
		{
			GameData.SetCondState(QuestEventCondType.eBetrayalGod_GT_2, false);
		}
		if (UserStarsAttribute.GetAllStarNums() >= 1)
		{
			GameData.SetCondState(QuestEventCondType.eRuneStone_GT_1, true);
		}
		else
		{
			GameData.SetCondState(QuestEventCondType.eRuneStone_GT_1, false);
		}
		// A necAppearFloor of 0 means nothing is pending. Once the level reaches it, the condition
		// is set and the floor is cleared, so this fires once.
		if (GameData.necAppearFloor != 0 && GameData.GetCurrentLevel() >= GameData.necAppearFloor)
		{
			GameData.SetCondState(QuestEventCondType.eNecAppear, true);
			GameData.necAppearFloor = 0;
		}
	}

	/// <summary>
	/// Runs the full DiabloInit after a 0.5 s delay instead of immediately.
	/// </summary>
	private IEnumerator DelayStart()
	{
		yield return new WaitForSeconds(0.5f);
		DiabloInit();
	}

	public void OnHintButtonClick(int index)
	{
		// Flags the game-over screen as completed before showing it.
		GameOverUI.isCompleted = true;
		CommonTooltip.Instance.ShowGameOver(true, false);
	}

	/// <summary>
	/// Non-normal game modes always play BattleBg2. Normal mode chooses music by level band, with
	/// separate bands for hell mode. On the first level of a band (6, 11, 16 or 21), it pairs a
	/// PlayGradientVolume call on the previous band's track with one on the new track. Levels at or
	/// above the maximum floor fall to the last branch.
	/// </summary>
	public static void InitSound(int level)
	{
		if (GameData.gameMode == GameMode.eNormal)
		{
			if (GameData.sceneMode == SceneMode.eHell)
			{
				if (level <= 10)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayBarin();
				}
				else if (level <= 20)
				{
					if (level == 11)
					{
						Singleton2Mono<AudioManager>.GetInstance().PlayLv40Bg(false);
						Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("barin", 0.8f, 0f, 30f, true);
						Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("DC41", 0f, 1f, 30f, false);
					}
					else
					{
						Singleton2Mono<AudioManager>.GetInstance().PlayLv40Bg(true);
					}
				}
				else if (level < GameData.GetGameMaxFloor())
				{
					if (level == 21)
					{
						Singleton2Mono<AudioManager>.GetInstance().PlayDesertSound(false);
						Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("DC41", 0.8f, 0f, 30f, true);
						Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("Desertsound", 0f, 1f, 30f, false);
					}
					else
					{
						Singleton2Mono<AudioManager>.GetInstance().PlayDesertSound(true);
					}
				}
				else
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayLv50Bg();
				}
				return;
			}
			if (level <= 5)
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayBurg1Bg();
				if (level == 1)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("newsroom", 0f, 0.8f, 10f, false);
					Singleton2Mono<AudioManager>.GetInstance().PlayBattleBegin();
				}
			}
			else if (level <= 10)
			{
				if (level == 6)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayIntothegrooveBg(false);
					Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("newsroom", 0.8f, 0f, 30f, true);
					Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("intothegroove", 0f, 1f, 30f, false);
				}
				else
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayIntothegrooveBg(true);
				}
			}
			else if (level <= 15)
			{
				if (level == 11)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayLv11Begin();
					Singleton2Mono<AudioManager>.GetInstance().PlayLv11Bg(false);
					Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("intothegroove", 1f, 0f, 10f, true);
					Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("LV10", 0f, 1f, 10f, false);
				}
				else
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayLv11Bg(true);
				}
			}
			else if (level < GameData.GetGameMaxFloor())
			{
				if (level == 16)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayLv20Begin();
					Singleton2Mono<AudioManager>.GetInstance().PlayLv20Bg(true);
					Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("LV10", 1f, 0f, 10f, true);
					Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("20bgm", 0f, 1f, 10f, false);
				}
				else
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayLv20Bg(true);
				}
			}
			else if (GameData.sceneMode == SceneMode.eNormal)
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayRainman();
			}
			else
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayLv50Bg();
			}
		}
		else
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayBattleBg2();
		}
	}

	protected void GenerateTombStone()
	{
		// diedLevel names the level where a tombstone is due; 0 means none.
		int @int = PlayerPrefs.GetInt("diedLevel", 0);
		if (@int > 0 && @int == GameData.GetCurrentLevel())
		{
			List<Vector2> usableGridListForType = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
			if (!CommonUtils.IsListValid(usableGridListForType))
			{
				// These early returns leave diedLevel as it is, so the tombstone is tried again
				// the next time this level loads.
				return;
			}
			string text = PlayerPrefs.GetString("HeroGift");
			if (text == null || text.Length <= 0)
			{
				return;
			}
			// The tombstone goes on a random free single-occupancy cell on battleLayer2. Its mask
			// grid is bound as a tombstone, and its component receives the chosen cell.
			ElementInfo elementInfo = HelpBehavior.GenerateInstance(usableGridListForType, GameData.GetBattlePrefabPath("tomb_stone"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
			if (elementInfo != null)
			{
				elementInfo.maskGrid.bindType = MaskGridBindType.eTombStone;
				TombStone component = elementInfo.objInst.GetComponent<TombStone>();
				if (component != null)
				{
					component.MatrixPos = elementInfo.matrixPos;
				}
			}
			// Clearing diedLevel makes the tombstone appear only once per death.
			PlayerPrefs.SetInt("diedLevel", 0);
		}
	}

	/// <summary>
	/// Always returns true; the actual work is deferred to the coroutine.
	/// </summary>
	protected override bool AutoWork()
	{
		StartCoroutine(DoLevelAutoWork());
		return true;
	}

	/// <summary>
	/// After 0.3 s: if isNewGame was false, it is set true and nothing else runs for this level.
	/// Otherwise each non-null affix in levelAutoWorkList runs its AutoWork, and the level kill
	/// statistic is reset.
	/// </summary>
	protected IEnumerator DoLevelAutoWork()
	{
		yield return new WaitForSeconds(0.3f);
		if (!GameData.isNewGame)
		{
			GameData.isNewGame = true;
		}
		else
		{
			if (GameData.levelAutoWorkList != null)
			{
				for (int i = 0; i < GameData.levelAutoWorkList.Count; i++)
				{
					AffixSkillBase affixSkillBase = (AffixSkillBase)GameData.levelAutoWorkList[i];
					if (affixSkillBase != null)
					{
						affixSkillBase.AutoWork();
					}
				}
			}
			DataStatistics.data.curLvlKilledMonsters = 0;
		}
		yield return 0;
	}

	public void OnEnable()
	{
		// Registered at eScene priority while enabled, and unregistered on disable, so GameControl
		// only routes input to an active scene.
		GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eScene);
	}

	public void OnDisable()
	{
		GameControl.GetInstance().UnRegistPanel(this);
	}

	/// <summary>
	/// The stick moves the selection on every call. A, Y and X are checked in one else-if chain, so
	/// at most one acts per call. With the right bumper held they use skills 2, 0 and 1; with the
	/// right trigger off zero they use props 2, 0 and 1. Otherwise A and Y click the selected cell,
	/// and X does nothing.
	/// </summary>
	public void ProcessJoyStickInput()
	{
		float buttonDown = GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX);
		float buttonDown2 = GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickY);
		MoveGridSelectSprite(buttonDown, buttonDown2);
		bool button = Input.GetButton(JoyStickControl.RightBumper);
		bool flag = Input.GetAxisRaw(JoyStickControl.RightTrigger) != 0f;
		if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0f)
		{
			if (button)
			{
				SkillUI useableSkillAtIndex = SkillUI.GetUseableSkillAtIndex(2);
				if (useableSkillAtIndex != null)
				{
					useableSkillAtIndex.OnLeftClick();
				}
			}
			else if (flag)
			{
				PropUI useablePropAtIndex = PropUIManager.GetUseablePropAtIndex(2);
				if (useablePropAtIndex != null)
				{
					useablePropAtIndex.OnLeftClick();
				}
			}
			else
			{
				SendMessageToGridSelect("OnLeftClick");
			}
		}
		else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.Y) != 0f)
		{
			if (button)
			{
				SkillUI useableSkillAtIndex2 = SkillUI.GetUseableSkillAtIndex(0);
				if (useableSkillAtIndex2 != null)
				{
					useableSkillAtIndex2.OnLeftClick();
				}
			}
			else if (flag)
			{
				PropUI useablePropAtIndex2 = PropUIManager.GetUseablePropAtIndex(0);
				if (useablePropAtIndex2 != null)
				{
					useablePropAtIndex2.OnLeftClick();
				}
			}
			else
			{
				SendMessageToGridSelect("OnRightClick");
			}
		}
		else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.X) != 0f)
		{
			if (button)
			{
				SkillUI useableSkillAtIndex3 = SkillUI.GetUseableSkillAtIndex(1);
				if (useableSkillAtIndex3 != null)
				{
					useableSkillAtIndex3.OnLeftClick();
				}
			}
			else if (flag)
			{
				PropUI useablePropAtIndex3 = PropUIManager.GetUseablePropAtIndex(1);
				if (useablePropAtIndex3 != null)
				{
					useablePropAtIndex3.OnLeftClick();
				}
			}
		}
		else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0f)
		{
			// B cancels the selected skill first, then the selected prop, and opens the backpack
			// only if neither is selected.
			if (SkillUI.GetCurrentSkill() != null)
			{
				SkillUI.ClearSelectSkill();
			}
			else if (PropUI.GetCurrentProp() != null)
			{
				PropUI.ClearSelectProp();
			}
			else
			{
				BackpackInit.Instance.Show(BackpackType.eBackpack);
			}
		}
		else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.Start) != 0f)
		{
			CommonTooltip.Instance.ShowSetting(true, false);
		}
	}

	/// <summary>
	/// Converts the sprite's world position to screen space with diabloCamera and raycasts through
	/// UICamera. Whatever collider is hit receives the message, and a missing receiver is not an
	/// error.
	/// </summary>
	private bool SendMessageToGridSelect(string methodName)
	{
		Vector3 origin = diabloCamera.WorldToScreenPoint(gridSelectedSprite.transform.position);
		RaycastHit raycastHit;
		if (UICamera.Raycast(origin, out raycastHit))
		{
			raycastHit.collider.gameObject.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
			return true;
		}
		return false;
	}

	protected void FitGridSelectSpritePos(Vector2 v)
	{
		// The sprite's local position comes from the grid cell (row x, column y), and the cell is
		// stored for the next move.
		gridSelectedSprite.transform.localPosition = GridBase.GetPositionInGameScene((int)v.x, (int)v.y, 0f);
		mGridSelectedMatrix = v;
	}

	/// <summary>
	/// The x axis changes the column, and a positive y axis moves up one row. Both axes can move on
	/// one call, and each wraps around: with 7 columns, moving left from column 0 gives column 6,
	/// and moving right from column 6 gives column 0.
	/// </summary>
	protected void MoveGridSelectSprite(float xAxis, float yAxis)
	{
		if (xAxis < 0f)
		{
			mGridSelectedMatrix.y -= 1f;
			if (mGridSelectedMatrix.y < 0f)
			{
				mGridSelectedMatrix.y = GameMacro.gridCols - 1;
			}
		}
		else if (xAxis > 0f)
		{
			mGridSelectedMatrix.y += 1f;
			if (mGridSelectedMatrix.y >= GameMacro.gridCols)
			{
				mGridSelectedMatrix.y = 0f;
			}
		}
		if (yAxis > 0f)
		{
			mGridSelectedMatrix.x -= 1f;
			if (mGridSelectedMatrix.x < 0f)
			{
				mGridSelectedMatrix.x = GameMacro.gridRows - 1;
			}
		}
		else if (yAxis < 0f)
		{
			mGridSelectedMatrix.x += 1f;
			if (mGridSelectedMatrix.x >= GameMacro.gridRows)
			{
				mGridSelectedMatrix.x = 0f;
			}
		}
		FitGridSelectSpritePos(mGridSelectedMatrix);
	}
}
