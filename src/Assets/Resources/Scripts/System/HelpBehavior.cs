/*
 * A MonoBehaviour that runs the battle's timed work as coroutines: it resets a stuck round,
 * staggers remote monster attacks, closes a round after a delay, and shows hint effects on grid
 * cells. It also holds static helpers that set up the side bar, spawn grid elements and enter the
 * arena. Rounds are coordinated through the static flags MonsterBase.isRoundCompleted and
 * Hero.isRoundCompleted, which several coroutines here set. Each hint effect is added to the
 * grid's clearObjs. The random Show* methods treat a non-empty clearObjs as already shown and skip
 * that cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class HelpBehavior : MonoBehaviour
{
	/// <summary>
	/// Stores the shared instance that GetInstance returns; GetInstance gives null until this has
	/// been called.
	/// </summary>
	public static void SetInstance(HelpBehavior inst)
	{
		HelpBehavior.instance = inst;
	}

	public static HelpBehavior GetInstance()
	{
		return HelpBehavior.instance;
	}

	protected void Start()
	{
		base.StartCoroutine(this.RoundCounter());
	}

	/// <summary>
	/// Watchdog that adds 0.5 to totalTime on each 0.5 s tick. The timer restarts whenever both
	/// round flags are true. If a round stays incomplete from the start, the 16th tick reaches 8.0
	/// and forces the round to end.
	/// </summary>
	protected IEnumerator RoundCounter()
	{
		float totalTime = 0f;
		for (;;)
		{
			yield return new WaitForSeconds(0.5f);
			totalTime += 0.5f;
			if (MonsterBase.isRoundCompleted && Hero.isRoundCompleted)
			{
				totalTime = 0f;
			}
			else
			{
				if (MonsterBase.isRoundCompleted && Hero.isRoundCompleted)
				{
					continue;
				}
				if (totalTime >= 8f)
				{
					// The forced reset sets both flags, clears the attack links between the hero
					// and live monsters, runs GameData.EventWork and restarts the count.
					UnityEngine.Debug.Log("force reset!!!");
					MonsterBase.isRoundCompleted = true;
					Hero.isRoundCompleted = true;
					foreach (Monster t in GameData.visiableMonsterList)
					{
						// Null and dead monsters are left untouched.
						if (t != null && t.state != ActorState.eDied)
						{
							t.ClearBeAttackActor();
							t.ClearAttackActor();
						}
					}
					Hero.GetCurHero().ClearAttackActor();
					Hero.GetCurHero().ClearBeAttackActor();
					GameData.EventWork();
					totalTime = 0f;
				}
			}
		}
	}

	/// <summary>
	/// On the first call this loads the battle page prefab, keeps it across scene loads and runs
	/// GameData.InitWork once. Later calls only reactivate it.
	/// </summary>
	public static void InitSideBar()
	{
		if (GameData.currentBar == null)
		{
			GameObject gameObject = Resources.Load(GameData.GetRootPrefabPath("battle_page_new"), typeof(GameObject)) as GameObject;
			GameData.currentBar = UnityEngine.Object.Instantiate<GameObject>(gameObject);
			GameData.currentBar.name = "battle_page_new";
			UnityEngine.Object.DontDestroyOnLoad(GameData.currentBar);
			GameData.InitWork();
		}
		else
		{
			GameData.currentBar.SetActive(true);
		}
		Hero curHero = Hero.GetCurHero();
		if (curHero != null)
		{
			// In the tutorial the weapon-switch and bag buttons are disabled; every other scene
			// type enables them again.
			if (GameData.curSceneType == SceneType.eTutorial)
			{
				curHero.switchWeaponBtn.isEnabled = false;
				curHero.bagBtn.isEnabled = false;
			}
			else
			{
				curHero.switchWeaponBtn.isEnabled = true;
				curHero.bagBtn.isEnabled = true;
			}
			curHero.gameObject.SetActive(true);
			curHero.enabled = true;
			// A dead hero is reinitialised and brought back with BackToLife(1f) before
			// ClearByLevel and RestoreState run.
			if (curHero.state == ActorState.eDied)
			{
				curHero.ForceInit();
				curHero.BackToLife(1f);
			}
			curHero.ClearByLevel();
			curHero.RestoreState();
		}
	}

	/// <summary>
	/// Picks a random position from unUsedList, which must not be empty, and does not remove that
	/// position from the list. If the position has a mask grid, this marks occupancy, spawns the
	/// prefab under parentLayer at the grid's local position and binds it to the grid.
	/// </summary>
	public static ElementInfo GenerateInstance(List<Vector2> unUsedList, string prefabName, string parentLayer, GridOccupancyType occupancyType)
	{
		int index = UnityEngine.Random.Range(0, unUsedList.Count);
		Vector2 vector = unUsedList[index];
		MaskGrid maskGrid = GridWork.FindMaskGrid(vector);
		if (maskGrid != null)
		{
			GridBase.SetOccupancyByType(vector, occupancyType);
			GameObject original = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(original);
			gameObject.name = "dms_element_" + vector.x.ToString() + vector.y.ToString();
			gameObject.transform.parent = GameObject.Find(parentLayer).transform;
			gameObject.transform.localPosition = new Vector3(maskGrid.transform.localPosition.x, maskGrid.transform.localPosition.y, 0f);
			gameObject.transform.localScale = Vector3.one;
			// The object is left inactive; nothing here activates it.
			gameObject.SetActive(false);
			maskGrid.bindObject = gameObject;
			return new ElementInfo
			{
				objInst = gameObject,
				matrixPos = vector,
				maskGrid = maskGrid
			};
		}
		// There is no mask grid at the chosen position, so occupancy is not changed and nothing is
		// spawned.
		return null;
	}

	/// <summary>
	/// A null obj leaves the grid unchanged. Otherwise the grid gets the bind type and object, and
	/// its cell is marked eOccupancyAlone.
	/// </summary>
	public static void InitGridBind(MaskGrid grid, MaskGridBindType type, GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		grid.bindType = type;
		grid.bindObject = obj;
		GridBase.SetOccupancyByType(grid.MatrixPos, GridOccupancyType.eOccupancyAlone);
	}

	public void DoRemoteMonsterAttackByDelay(MonsterBase exceptTarget, bool isDelay, float delay)
	{
		base.StartCoroutine(this.DoRemoteMonsterAttack(exceptTarget, isDelay, delay));
	}

	/// <summary>
	/// The optional wait before the loop is a fixed 0.2 s; delay only spaces the attacks. Each
	/// eligible monster other than exceptTarget starts RemoteAttackCheck as its own coroutine. With
	/// three eligible monsters and delay 0.5, attacks begin at about 0.2, 0.7 and 1.2 s, plus the
	/// one-frame yields.
	/// </summary>
	public IEnumerator DoRemoteMonsterAttack(MonsterBase exceptTarget, bool isDelay, float delay = 0.5f)
	{
		if (isDelay)
		{
			yield return new WaitForSeconds(0.2f);
		}
		for (int i = 0; i < MonsterBase.remoteMonsterList.Count; i++)
		{
			Monster monster = (Monster)MonsterBase.remoteMonsterList[i];
			// A monster attacks only if it is not inactive, petrified, banned from attacking or of
			// a banned type. No monster attacks while the hero is invisible.
			if (monster != null && !monster.IsHasBehaviorState(ActorBehaviorState.eInActive) && !monster.IsHasDebuffState(ActorDebuffState.ePetrochemical) && !monster.IsHasBehaviorState(ActorBehaviorState.eBanAttack) && !Hero.GetCurHero().IsHasBuffState(ActorBuffState.eInvisible) && GameData.banAutoAttacRemotekMonsterList.IndexOf(monster.monsterType) == -1)
			{
				if (monster != exceptTarget)
				{
					base.StartCoroutine(monster.RemoteAttackCheck(Hero.GetCurHero()));
					yield return new WaitForSeconds(delay);
				}
			}
			yield return 0;
		}
		yield return 0;
	}

	public void CompleteRoundByDelay(float delay)
	{
		base.StartCoroutine(this.DoDelay(delay));
	}

	/// <summary>
	/// After the delay only the monster side is marked complete and the hero's round arguments are
	/// cleared; Hero.isRoundCompleted is not set here.
	/// </summary>
	public IEnumerator DoDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		MonsterBase.isRoundCompleted = true;
		Hero.ClearRoundArgsStart();
		yield return 0;
	}

	public void StartRoundEndTimer()
	{
		// The coroutine is started by name so that StopCoroutine("DelayToEnd") can stop it.
		base.StartCoroutine("DelayToEnd");
		this.isStartTimer = true;
	}

	public void StopRoundEndTimer()
	{
		// The flag keeps StopCoroutine from being called when no timer was started.
		if (this.isStartTimer)
		{
			base.StopCoroutine("DelayToEnd");
			this.isStartTimer = false;
		}
	}

	protected IEnumerator DelayToEnd()
	{
		// After 5 s, both sides are marked complete and the hero's round arguments are cleared.
		yield return new WaitForSeconds(5f);
		MonsterBase.isRoundCompleted = true;
		Hero.isRoundCompleted = true;
		Hero.ClearRoundArgsStart();
		yield return 0;
	}

	public void ShowAllTrap()
	{
		base.StartCoroutine(this.ShowTrapDelay());
	}

	/// <summary>
	/// After 0.3 s, puts a warning effect on every trap-bound grid, even those already showing one.
	/// </summary>
	public IEnumerator ShowTrapDelay()
	{
		yield return new WaitForSeconds(0.3f);
		List<MaskGrid> gridList = GridWork.GetGridListByBindType(MaskGridBindType.eTrap);
		foreach (MaskGrid grid in gridList)
		{
			GameObject eff = SkillFxManager.ShowTrapWarming(grid.transform.localPosition);
			grid.clearObjs.Add(eff);
		}
		yield return 0;
	}

	public void ShowTrap(int showCount, List<MaskGrid> showList)
	{
		base.StartCoroutine(this.ShowTrapDelay(showCount, showList));
	}

	public void ShowTrap(int showCount)
	{
		this.ShowTrap(showCount, new List<MaskGrid>());
	}

	/// <summary>
	/// Trap grids that already show an effect are dropped, then up to showCount distinct grids are
	/// picked at random. With 5 traps, 2 already shown and showCount 4, only 3 are picked. The
	/// picks are appended to showList before the first yield, so the caller's list is filled before
	/// ShowTrap returns. Grids already in showList also get effects.
	/// </summary>
	public IEnumerator ShowTrapDelay(int showCount, List<MaskGrid> showList)
	{
		List<MaskGrid> gridList = GridWork.GetGridListByBindType(MaskGridBindType.eTrap);
		for (int i = gridList.Count - 1; i >= 0; i--)
		{
			if (gridList[i].clearObjs.Count > 0)
			{
				gridList.RemoveAt(i);
			}
		}
		for (int j = 0; j < showCount; j++)
		{
			if (gridList.Count <= 0)
			{
				break;
			}
			int rIndex = UnityEngine.Random.Range(0, gridList.Count);
			MaskGrid grid = gridList[rIndex];
			gridList.RemoveAt(rIndex);
			showList.Add(grid);
		}
		yield return new WaitForSeconds(0.3f);
		for (int k = 0; k < showList.Count; k++)
		{
			MaskGrid grid2 = showList[k];
			GameObject eff = SkillFxManager.ShowTrapWarming(grid2.transform.localPosition);
			grid2.clearObjs.Add(eff);
		}
		yield break;
	}

	public void ShowTrap3x3(Vector2 origin)
	{
		base.StartCoroutine(this.ShowTrap3x3Delay(origin));
	}

	/// <summary>
	/// Only the grids returned by Get8GridList for origin that are trap-bound get an effect.
	/// </summary>
	public IEnumerator ShowTrap3x3Delay(Vector2 origin)
	{
		yield return new WaitForSeconds(0.3f);
		List<MaskGrid> gridList = GridWork.Get8GridList(origin);
		foreach (MaskGrid grid in gridList)
		{
			if (grid.bindType == MaskGridBindType.eTrap)
			{
				GameObject eff = SkillFxManager.ShowTrapWarming(grid.transform.localPosition);
				grid.clearObjs.Add(eff);
			}
		}
		yield return 0;
	}

	public void ShowTraps(List<Vector2> originList)
	{
		base.StartCoroutine(this.ShowTrapsDelay(originList));
	}

	public IEnumerator ShowTrapsDelay(List<Vector2> originList)
	{
		yield return new WaitForSeconds(0.3f);
		foreach (Vector2 matrixPos in originList)
		{
			// Positions with no grid, and grids that are not trap-bound, are skipped.
			MaskGrid grid = GridWork.FindMaskGrid(matrixPos);
			if (grid != null && grid.bindType == MaskGridBindType.eTrap)
			{
				GameObject eff = SkillFxManager.ShowTrapWarming(grid.transform.localPosition);
				grid.clearObjs.Add(eff);
			}
		}
		yield return 0;
	}

	public void ShowTraps(List<MaskGrid> gridList)
	{
		base.StartCoroutine(this.ShowTrapsDelay(gridList));
	}

	/// <summary>
	/// The bind type is not checked here; every non-null grid in the list gets a trap warning.
	/// </summary>
	public IEnumerator ShowTrapsDelay(List<MaskGrid> gridList)
	{
		yield return new WaitForSeconds(0.3f);
		foreach (MaskGrid grid in gridList)
		{
			if (grid != null)
			{
				GameObject eff = SkillFxManager.ShowTrapWarming(grid.transform.localPosition);
				grid.clearObjs.Add(eff);
			}
		}
		yield return 0;
	}

	public void ShowMonster3x3(Vector2 origin)
	{
		base.StartCoroutine(this.ShowMonster3x3Delay(origin));
	}

	/// <summary>
	/// Works like the trap version but marks monster-bound grids with the skeleton effect.
	/// </summary>
	public IEnumerator ShowMonster3x3Delay(Vector2 origin)
	{
		yield return new WaitForSeconds(0.3f);
		List<MaskGrid> gridList = GridWork.Get8GridList(origin);
		foreach (MaskGrid grid in gridList)
		{
			if (grid.bindType == MaskGridBindType.eMonster)
			{
				GameObject eff = SkillFxManager.ShowSkeleton(grid.transform.localPosition);
				grid.clearObjs.Add(eff);
			}
		}
		yield return 0;
	}

	public void ShowMonsters(List<MaskGrid> gridList)
	{
		base.StartCoroutine(this.ShowMonstersDelay(gridList));
	}

	public IEnumerator ShowMonstersDelay(List<MaskGrid> gridList)
	{
		yield return new WaitForSeconds(0.3f);
		foreach (MaskGrid grid in gridList)
		{
			if (grid != null)
			{
				GameObject eff = SkillFxManager.ShowSkeleton(grid.transform.localPosition);
				grid.clearObjs.Add(eff);
			}
		}
		yield return 0;
	}

	public void ShowMonster(int showCount)
	{
		this.ShowMonster(showCount, new List<MaskGrid>());
	}

	public void ShowMonster(int showCount, List<MaskGrid> showList)
	{
		base.StartCoroutine(this.ShowMonsterDelay(showCount, showList));
	}

	/// <summary>
	/// Same selection as ShowTrapDelay, applied to monster-bound grids and shown with the skeleton
	/// effect.
	/// </summary>
	public IEnumerator ShowMonsterDelay(int showCount, List<MaskGrid> showList)
	{
		List<MaskGrid> gridList = GridWork.GetGridListByBindType(MaskGridBindType.eMonster);
		for (int i = gridList.Count - 1; i >= 0; i--)
		{
			if (gridList[i].clearObjs.Count > 0)
			{
				gridList.RemoveAt(i);
			}
		}
		for (int j = 0; j < showCount; j++)
		{
			if (gridList.Count <= 0)
			{
				break;
			}
			int rIndex = UnityEngine.Random.Range(0, gridList.Count);
			MaskGrid grid = gridList[rIndex];
			gridList.RemoveAt(rIndex);
			showList.Add(grid);
		}
		yield return new WaitForSeconds(0.3f);
		for (int k = 0; k < showList.Count; k++)
		{
			MaskGrid grid2 = showList[k];
			GameObject eff = SkillFxManager.ShowSkeleton(grid2.transform.localPosition);
			grid2.clearObjs.Add(eff);
		}
		yield break;
	}

	public void ShowProps(List<MaskGrid> gridList)
	{
		base.StartCoroutine(this.ShowPropsDelay(gridList));
	}

	/// <summary>
	/// Prop grids are shown with the same skeleton effect used for monsters.
	/// </summary>
	public IEnumerator ShowPropsDelay(List<MaskGrid> gridList)
	{
		yield return new WaitForSeconds(0.3f);
		foreach (MaskGrid grid in gridList)
		{
			if (grid != null)
			{
				GameObject eff = SkillFxManager.ShowSkeleton(grid.transform.localPosition);
				grid.clearObjs.Add(eff);
			}
		}
		yield return 0;
	}

	/// <summary>
	/// Runs at once, with no delay; null entries are skipped.
	/// </summary>
	public void ShowKeys(List<Monster> actorList)
	{
		foreach (Monster monster in actorList)
		{
			if (monster != null)
			{
				SkillFxManager.ShowMonsterKeyFx(monster);
			}
		}
	}

	/// <summary>
	/// Has no starting wrapper, so the caller must start it with StartCoroutine. matrixPos.x is the
	/// row and y the column for each GameMacro.neighbors offset. The flips are spaced 0.025 s
	/// apart, so n offsets take about n × 0.025 s before EventWork runs once.
	/// </summary>
	public IEnumerator ShowBombFx(float delay, Vector2 matrixPos, Vector3 localPos)
	{
		yield return new WaitForSeconds(delay);
		SkillFxManager.BombExplosion(localPos);
		int[,] neighbors = GameMacro.neighbors;
		for (int i = 0; i < neighbors.GetLength(0); i++)
		{
			int row = (int)matrixPos.x + neighbors[i, 0];
			int col = (int)matrixPos.y + neighbors[i, 1];
			MaskGrid mask = GridWork.FindMaskGrid(new Vector2((float)row, (float)col));
			if (mask != null)
			{
				mask.ForceTurnOver(false);
			}
			yield return new WaitForSeconds(0.025f);
		}
		GameData.EventWork();
		yield break;
	}

	public static void SetMonsterDomainEffect(Monster monster, bool isOn)
	{
		if (monster != null)
		{
			monster.SetDomainEffect(isOn);
		}
	}

	/// <summary>
	/// Returns false, changing nothing but the button's sprite frame, when the arena prefab or "UI
	/// Root" is missing. Otherwise it hides UI Root and stores it as curScene, then creates the
	/// arena scene on first entry or reactivates it, and switches to it.
	/// </summary>
	public static bool EntryArena(SubSceneEntry btn)
	{
		btn.spriteAni.PlayAtSheetIndex(0, false);
		GameObject gameObject = Resources.Load(GameData.GetRootPrefabPath("arena_scene"), typeof(GameObject)) as GameObject;
		if (gameObject != null)
		{
			GameObject gameObject2 = GameObject.Find("UI Root");
			if (gameObject2 != null)
			{
				GameData.curScene = gameObject2;
				gameObject2.SetActive(false);
				GL.Clear(true, true, Color.black);
				if (!GameData.IsSceneExist(SceneType.eSubArena))
				{
					GameObject gameObject3 = UnityEngine.Object.Instantiate<GameObject>(gameObject);
					GameData.AddScene(SceneType.eSubArena, gameObject3);
				}
				else
				{
					GameData.FindScene(SceneType.eSubArena).scene.SetActive(true);
				}
				GameData.ChangeScene(SceneType.eSubArena);
				if (btn.bindObect != null)
				{
					btn.bindObect.SetActive(false);
				}
				btn.spriteAni.PlayAtSheetIndex(0, false);
				return true;
			}
		}
		return false;
	}

	public void DelayUpdateGrids(Vector2 pos)
	{
		base.StartCoroutine(this.DelayUpdateGridCall(pos));
	}

	protected IEnumerator DelayUpdateGridCall(Vector2 pos)
	{
		// The 0.2 s wait lets the current action finish before the grids around pos are updated.
		yield return new WaitForSeconds(0.2f);
		GridWork.UpdateGrids((int)pos.x, (int)pos.y, true, false, false);
		yield return 0;
	}

	/// <summary>
	/// True from StartRoundEndTimer until StopRoundEndTimer; DelayToEnd finishing on its own does
	/// not clear it.
	/// </summary>
	protected bool isStartTimer;

	protected static HelpBehavior instance = null;
}
