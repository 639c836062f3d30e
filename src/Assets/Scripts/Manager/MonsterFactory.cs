/*
 * Builds the battle's monster roster from level data and spawns monster GameObjects on the grid.
 * Each generation entry point (main scene, sub scene or arena, special scene) first refills the
 * shared close-range and remote type pools. It then builds a list of deep-cloned attribute sets
 * through GenerateCloseMonster or GenerateRemoteMonster, which roll level and experience in
 * MakeMonster, with InitEliteMonster layered on for elites, and hands the list to
 * GenerateMonsterInst for placement. Spawning reads prefabs from the Loading object, so
 * LoadMonsterResource must run first. The pools stay filled after generation and feed the later
 * single-monster conversions and AddCloseMonster.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MonsterFactory : MonoBehaviour {
	/// <summary>
	/// Supplies the monster prefabs; null until LoadMonsterResource runs.
	/// </summary>
	public static Loading loading = null;
	/// <summary>
	/// Type pools split by attack range, refilled after a Clear by InitMonsterTypeList or
	/// InitArenaMonsterTypeList and kept until the next generation call; Remote2Close, Close2Remote
	/// and AddCloseMonster draw from whatever they last held.
	/// </summary>
	protected static List<MonsterAttrClone> closeMonsterList = new List<MonsterAttrClone>();
	protected static List<MonsterAttrClone> remoteMonsterList = new List<MonsterAttrClone>();
	/// <summary>
	/// Next index for the first in-order pass of GenerateCloseMonster through closeMonsterList.
	/// </summary>
	protected static int curCloseMonsterCounts = 0;
	/// <summary>
	/// Per-type cap for random close picks; once a type's tally in curMaxCountList exceeds it, that
	/// type can be dropped from the pool.
	/// </summary>
	protected static int curMaxCount = 0;
	/// <summary>
	/// How many times each close type has been picked, index-aligned with closeMonsterList.
	/// </summary>
	protected static List<int> curMaxCountList = new List<int>();
	/// <summary>
	/// Quotas set by GenerateSubSceneMonsterMaximum or GenerateArenaSceneMonsterMaximum and read by
	/// GenerateSubSceneMonsters.
	/// </summary>
	protected static int subSceneMaxMonsterNums = 0;
	protected static int subSceneMaxEliteMonsterNums = 0;
	/// <summary>
	/// Elites made in the current special scene, held to at most one.
	/// </summary>
	protected static int curSpecialEliteMonsterNums = 0;
	
	public static void LoadMonsterResource()
	{
		loading = GameData.loading;
	}
	
	/// <summary>
	/// Sorts every non-null base entry of the level into the close or remote pool by rangeMode;
	/// other range modes go into neither. It does not clear the pools, so callers clear them first
	/// to avoid duplicates.
	/// </summary>
	protected static void InitMonsterTypeList()
	{
		foreach (MonsterAttrClone monsterClone in GameData.curLvlMonsterBaseMap.Values)
		{
			if (monsterClone != null)
			{
				if (monsterClone.rangeMode == AttackRange.eClose)
				{
					closeMonsterList.Add(monsterClone);
				}
				else if (monsterClone.rangeMode == AttackRange.eRemote)
				{
					remoteMonsterList.Add(monsterClone);
				}
			}
		}
	}
	
	#region Main Scene
	
	/// <summary>
	/// A boss battle yields one boss at the grid centre; otherwise the floor's fixed elites plus
	/// `appear` randomly typed monsters are placed on the grid.
	/// </summary>
	public static void GenerateMonsters()
	{
		closeMonsterList.Clear();
		remoteMonsterList.Clear();
		
		SceneAttribute sceneAttr = GameData.sceneAttr;
		SceneMonsterAttribute sceneMonsterAttr = GameData.sceneMonsterAttr;
		
		// Integer Random.Range excludes its upper bound, so the +1 makes maxAppear reachable: min
		// 5 and max 8 give 5 to 8.
		int appear = UnityEngine.Random.Range(sceneMonsterAttr.minAppear, sceneMonsterAttr.maxAppear + 1);
		int eliteCount = 0;
		int remoteCount = 0;

		InitMonsterTypeList();
		
		curCloseMonsterCounts = 0;
		// With appear 10 and 4 close types the cap is 10 / 5 = 2 per type by integer division;
		// with no close types it is 1.
		curMaxCount = closeMonsterList.Count > 0 ? appear / (closeMonsterList.Count + 1) : 1;
		curMaxCountList.Clear();

		ArrayList finalMonsters = new ArrayList();
		
		if (GameData.isBossBattle)
		{
			List<BossMonsterAttrClone> bossCloneList = MonsterDatabase.GetBossMonstersByFloor(sceneAttr.floor);
			if (CommonUtils.IsListValid<BossMonsterAttrClone>(bossCloneList))
			{
				int index = UnityEngine.Random.Range(0, bossCloneList.Count);
				BossMonsterAttrClone bossClone = bossCloneList[index];
				// Boss token coins use the same inclusive min–max roll as elites.
				bossClone.tokenCoins = UnityEngine.Random.Range(GameData.sceneMonsterAttr.minTokenCoins, GameData.sceneMonsterAttr.maxTokenCoins + 1);
				bossClone.monsterLvlType = MonsterLevelType.eBoss;
				
				finalMonsters.Add(bossClone);
				
				if (bossClone.rangeMode == AttackRange.eRemote)
				{
					remoteCount++;
				}
				
				// The boss gets no level or experience roll, since MakeMonster is not called on
				// it.
				GenerateMonsterInstForBoss(finalMonsters);
			}
		}
		else
		{
			// Each floor elite is copied appearNums times, and these copies count against
			// maxEliteMonster and maxRemoteMonster before the random loop starts.
			List<MonsterAttrClone> eliteCloneList = MonsterDatabase.GetEliteMonstersByFloor(sceneAttr.floor);
			for (int i = 0; i < eliteCloneList.Count; i++)
			{
				MonsterAttrClone monsterClone = eliteCloneList[i];
				for (int j = 0; j < monsterClone.appearNums; j++)
				{
					MonsterAttrClone cloneClone = (MonsterAttrClone)monsterClone.DeepClone();
					MakeMonster(ref cloneClone);
					// MakeMonster must come first: it overwrites giveExp, which would undo the
					// elite tripling if run afterwards.
					InitEliteMonster(ref cloneClone);
					finalMonsters.Add(cloneClone);
					
					eliteCount++;
					
					if (cloneClone.rangeMode == AttackRange.eRemote)
					{
						remoteCount++;
					}
				}
			}
			
			// One roll per slot falls into three bands: with eliteMonsterRate 0.2 and
			// remoteMonsterRate 0.1, closeProb is 0.7, so rolls up to 0.7 give a close monster,
			// rolls above 0.7 up to 0.9 take the elite branch, and the rest take the remote
			// branch.
			float closeProb = 1 - sceneAttr.eliteMonsterRate - sceneAttr.remoteMonsterRate;
			
			for (int i = 0; i < appear; i++)
			{				
				float randomValue = UnityEngine.Random.Range(0.0f, 1.0f);
				if (randomValue <= closeProb)
				{
					finalMonsters.Add(GenerateCloseMonster());
				}
				else if (randomValue > closeProb && randomValue <= closeProb + sceneAttr.eliteMonsterRate)
				{
					List<MonsterAttrClone> cloneList = closeMonsterList;
					// Half the time the elite slot draws from the remote pool, but only while
					// remote types exist and both the elite and remote caps still have room.
					if (remoteMonsterList.Count > 0 && eliteCount < sceneAttr.maxEliteMonster && remoteCount < sceneAttr.maxRemoteMonster)
					{
						float randomExtra = UnityEngine.Random.Range(0.0f, 1.0f);
						if (randomExtra >= 0.0f && randomExtra < 0.5f)
						{
							cloneList = remoteMonsterList;
							remoteCount++;
						}
					}
					
					// Picks straight from the pool rather than through GenerateCloseMonster, so
					// the per-type tallies do not move here.
					int cloneIndex = UnityEngine.Random.Range(0, cloneList.Count);
					MonsterAttrClone cloneClone = cloneList[cloneIndex].DeepClone<MonsterAttrClone>();
					// Past the elite cap the slot still yields a monster, just an ordinary one.
					if (eliteCount < sceneAttr.maxEliteMonster)
					{
						MakeMonster(ref cloneClone);
						InitEliteMonster(ref cloneClone);
						eliteCount++;
					}
					else
					{
						MakeMonster(ref cloneClone);
					}
					
					finalMonsters.Add(cloneClone);
				}
				else
				{
					// With no remote types, or once maxRemoteMonster is reached, a remote roll
					// falls back to a close monster, so every slot still produces one.
					if (remoteMonsterList.Count > 0 && remoteCount < sceneAttr.maxRemoteMonster)
					{
						finalMonsters.Add( GenerateRemoteMonster() );
						remoteCount++;
					}
					else
					{
						finalMonsters.Add( GenerateCloseMonster() );
					}
				}
			}
			
			GenerateMonsterInst(finalMonsters);
		}
	}
	
	#endregion
	
	/// <summary>
	/// Half of maxAppear rounded down (9 gives 4), and one or two elites because the integer range
	/// excludes 3.
	/// </summary>
	public static void GenerateSubSceneMonsterMaximum()
	{
		subSceneMaxMonsterNums = Mathf.FloorToInt(GameData.sceneMonsterAttr.maxAppear / 2.0f);
		subSceneMaxEliteMonsterNums = UnityEngine.Random.Range(1, 3);
	}
	
	/// <summary>
	/// Returns how many monsters were built; in a boss battle none are built and it returns 0.
	/// </summary>
	public static int GenerateSubSceneMonsters(bool isArena = false)
	{
		if (GameData.isBossBattle)
		{
			return 0;	
		}
		
		closeMonsterList.Clear();
		remoteMonsterList.Clear();
		
		SceneAttribute sceneAttr = GameData.sceneAttr;
		
		int remoteCount = 0;

		if (isArena)
		{
			InitArenaMonsterTypeList();
		}
		else
		{
			InitMonsterTypeList();	
		}
		
		
		if (!isArena)
		{
			GenerateSubSceneMonsterMaximum();
		}
		else
		{
			GenerateArenaSceneMonsterMaximum();
		}
		
		
		curCloseMonsterCounts = 0;
		// Unlike the main scene, the cap divides by the type count and then adds one: 7 monsters
		// over 3 types gives 7 / 3 + 1 = 3.
		curMaxCount = closeMonsterList.Count > 0 ? subSceneMaxMonsterNums / (closeMonsterList.Count) + 1 : 1;
		curMaxCountList.Clear();

		ArrayList finalMonsters = new ArrayList();
		
		// Any roll above closeProb goes to the remote branch; elites come only from the separate
		// loop below.
		float closeProb = 1 - sceneAttr.eliteMonsterRate - sceneAttr.remoteMonsterRate;
		
		for (int i = 0; i < subSceneMaxMonsterNums; i++)
		{				
			float randomValue = UnityEngine.Random.Range(0.0f, 1.0f);
			if (randomValue <= closeProb)
			{
				finalMonsters.Add(GenerateCloseMonster());
			}
			else
			{
				if (remoteMonsterList.Count > 0 && remoteCount < sceneAttr.maxRemoteMonster)
				{
					finalMonsters.Add( GenerateRemoteMonster() );
					remoteCount++;
				}
				else
				{
					finalMonsters.Add( GenerateCloseMonster() );
				}
			}
		}
		
		// Generate elite monster
		for (int i = 0; i < subSceneMaxEliteMonsterNums; i++)
		{
			float randomType = UnityEngine.Random.Range(0.0f, 1.0f);
			
			// With no remote types the roll is forced to 1.0, so the elite is always close-range.
			if (remoteMonsterList.Count == 0)
			{
				randomType = 1.0f;
			}
			
			MonsterAttrClone clone = null;
			if (randomType > 0.5f)
			{
				clone = GenerateCloseMonster();
			}
			else 
			{
				clone = GenerateRemoteMonster();
			}
			
			// The clone was already rolled once by the generator; this rolls level and experience
			// again, and the elite boost has to come after it.
			MakeMonster(ref clone);
			InitEliteMonster(ref clone);
			
			finalMonsters.Add(clone);
		}
		
		// Arena monsters skip grid binding, which also leaves their objects active.
		bool isBindGrid = !isArena;
		
		GenerateMonsterInst(finalMonsters, isBindGrid);
		
		// Counts monsters built, which can exceed those placed if the grid runs out of cells.
		return finalMonsters.Count;
	}
	
	/// <summary>
	/// Takes maxCommonMonster ordinary monsters and 1 to maxEliteMonster elites, inclusive.
	/// </summary>
	public static void GenerateArenaSceneMonsterMaximum()
	{
		subSceneMaxMonsterNums = SubSceneManager.arenaAttr.maxCommonMonster;
		subSceneMaxEliteMonsterNums = UnityEngine.Random.Range(1, SubSceneManager.arenaAttr.maxEliteMonster + 1);
	}
	
	/// <summary>
	/// Same range split as InitMonsterTypeList, but taken from the arena's own monster list.
	/// </summary>
	protected static void InitArenaMonsterTypeList()
	{
		foreach (MonsterAttrClone monsterClone in SubSceneManager.arenaAttr.monsterList)
		{
			if (monsterClone != null)
			{
				if (monsterClone.rangeMode == AttackRange.eClose)
				{
					closeMonsterList.Add(monsterClone);
				}
				else if (monsterClone.rangeMode == AttackRange.eRemote)
				{
					remoteMonsterList.Add(monsterClone);
				}
			}
		}
	}
	
	/// <summary>
	/// Builds maxNum monsters. All are remote while any remote type exists, otherwise close with
	/// forced picks that leave the tallies alone.
	/// </summary>
	public static void GenerateSpecialSceneMonster()
	{
		curSpecialEliteMonsterNums = 0;
		
		closeMonsterList.Clear();
		remoteMonsterList.Clear();

		InitMonsterTypeList();
		
		ArrayList finalMonsters = new ArrayList();
		
		for (int i = 0; i < SpecialSceneManager.curSpecialScene.maxNum; i++)
		{
			MonsterAttrClone monsterClone = null;
			
			
			if (remoteMonsterList.Count > 0)
			{
				monsterClone = GenerateRemoteMonster();
			}
			else if (closeMonsterList.Count > 0)
			{
				monsterClone = GenerateCloseMonster(true);
			}
			
			if (monsterClone != null)
			{
				// The elite check runs for each monster until one succeeds; a zero eliteRate skips
				// CheckRate entirely.
				if (curSpecialEliteMonsterNums < 1 && SpecialSceneManager.curSpecialScene.eliteRate != 0 && CommonUtils.CheckRate(SpecialSceneManager.curSpecialScene.eliteRate))
				{
					curSpecialEliteMonsterNums++;
					MakeMonster(ref monsterClone);
					InitEliteMonster(ref monsterClone);
				}
				
				finalMonsters.Add(monsterClone);
			}
		}
		
		GenerateMonsterInst(finalMonsters);
	}

	/// <summary>
	/// Hands out close types in pool order first, so each appears once, then picks at random.
	/// Unless isForce is set, a random pick bumps the type's tally and removes the type once the
	/// tally passes curMaxCount. For example, with a cap of 2 a type picked a third time is removed
	/// together with its tally entry, which shifts later indices.
	/// </summary>
	protected static MonsterAttrClone GenerateCloseMonster(bool isForce = false)
	{
		MonsterAttrClone finalClone = null;
		if (curCloseMonsterCounts < closeMonsterList.Count)
		{
			finalClone = closeMonsterList[curCloseMonsterCounts].DeepClone<MonsterAttrClone>();
			curCloseMonsterCounts++;
			// Starts this type's tally at 1, keeping curMaxCountList aligned with closeMonsterList
			// during the first pass.
			curMaxCountList.Add(1);
		}
		else
		{
			int index = UnityEngine.Random.Range(0, closeMonsterList.Count);
			finalClone = closeMonsterList[index].DeepClone<MonsterAttrClone>();
			
			if (!isForce)
			{
				curMaxCountList[index]++;
				// Removal needs more than two types, so this never shrinks the pool below two.
				if (curMaxCountList[index] > curMaxCount && closeMonsterList.Count > 2)
				{
					closeMonsterList.RemoveAt(index);
					curMaxCountList.RemoveAt(index);
				}
			}
		}
		
		MakeMonster(ref finalClone);
		
		return finalClone;
	}
	
	protected static MonsterAttrClone GenerateRemoteMonster()
	{
		int index = UnityEngine.Random.Range(0, remoteMonsterList.Count);
		MonsterAttrClone finalClone = remoteMonsterList[index].DeepClone<MonsterAttrClone>();
		
		MakeMonster(ref finalClone);
		
		return finalClone;
	}
	
	/// <summary>
	/// Rolls a level within minLvl..maxLvl inclusive and sets giveExp from the level table times
	/// giveExpMulti; a rolled level of 0 is replaced by minLvl.
	/// </summary>
	public static void MakeMonster(ref MonsterAttrClone monster)
	{
		int level = UnityEngine.Random.Range(GameData.sceneMonsterAttr.minLvl, GameData.sceneMonsterAttr.maxLvl + 1);
		if (level == 0)
		{
			level = GameData.sceneMonsterAttr.minLvl;
		}
		
		monster.level = level;
		
		// to correct give exp
		int giveExp = MonsterDatabase.GetMonsterGiveExpByLevel(monster.level);
		// A table value of 40 with giveExpMulti 1.5 gives 60, rounded to the nearest integer.
		monster.giveExp = Mathf.RoundToInt(monster.giveExpMulti * giveExp);
		// A monster's own nonzero tcId is kept; only 0 falls back to the scene's.
		if (monster.tcId == 0)
		{
			monster.tcId = GameData.sceneMonsterAttr.tcId;
		}
	}
	
	/// <summary>
	/// Turns an already made monster into an elite: double hp and damage, triple experience, a 50%
	/// chance of token coins, the elite tcId when nonzero, and one random affix when the database
	/// returns any. Call it after MakeMonster.
	/// </summary>
	public static void InitEliteMonster(ref MonsterAttrClone monster)
	{
		Debug.Log("Init Elite monster");
		monster.hp *= 2;
		monster.damage *= 2;
		monster.giveExp *= 3;
		
		float coinsRate = UnityEngine.Random.Range(0.0f, 1.0f);
		if (coinsRate <= 0.5f)
		{
			monster.tokenCoins = UnityEngine.Random.Range(GameData.sceneMonsterAttr.minTokenCoins, GameData.sceneMonsterAttr.maxTokenCoins + 1);
		}
	
		monster.monsterLvlType = MonsterLevelType.eElite;
		
		if (GameData.sceneMonsterAttr.eliteTcId != 0)
		{
			monster.tcId = GameData.sceneMonsterAttr.eliteTcId;
		}

		List<MonsterAffixAttribute> list = MonsterDatabase.GetEliteAffixByRandom(monster, 1);
		if (CommonUtils.IsListValid<MonsterAffixAttribute>(list))
		{
			monster.affixList.Add(list[0]);
		}
	}
	
	/// <summary>
	/// Places each monster on a random single-occupancy cell, skipping the four cells around the
	/// entry. A cell is rejected if any cross neighbour already holds a monster placed in this
	/// call. Rejected cells become a fallback once free cells run out; they are picked at random
	/// and stay in the list, so one can be chosen more than once. When both lists are empty, the
	/// remaining monsters are not spawned.
	/// </summary>
	public static void GenerateMonsterInst(ArrayList finalMonsters, bool isBindGrid = true)
	{
		List<Vector2> posList = new List<Vector2>();
		
		posList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
		
		List<Vector2> enterance4Grid = GridWork.Get4GridPosList(GameData.entryVector);
		for (int i = 0; i < enterance4Grid.Count; i++)
		{
			posList.Remove(enterance4Grid[i]);
		}
		
		List<Vector2> closePlace = new List<Vector2>();
		List<Vector2> neighborExceptList = new List<Vector2>();
		
		GameObject battleLayer2 = GameData.GetLayerByName("battleLayer2");
		// Generate monster part
		for (int index = 0; index < finalMonsters.Count; )
		{
			if (posList.Count == 0)
			{
				if (neighborExceptList.Count == 0)
				{
					break;
				}
				int ranIndex = UnityEngine.Random.Range(0, neighborExceptList.Count);
				Vector2 position = neighborExceptList[ranIndex];
				GenerateMonsterByPosition(battleLayer2, finalMonsters[index] as MonsterAttrClone, (int)position.x, (int)position.y, isBindGrid);
				index++;
			}
			else
			{
				int mapIndex = UnityEngine.Random.Range(0, posList.Count);
				Vector2 pos = posList[mapIndex];

				List<Vector2> crossNeighbors = GameData.GetCrossNeighborsAroundPosition(pos);
				
				bool isUsed = true;
				for (int i = 0; i < crossNeighbors.Count && isUsed; i++)
				{
					if (closePlace.Contains(crossNeighbors[i]))
					{
						isUsed = false;	
					}
				}
				
				if (isUsed)
				{
					closePlace.Add(pos);
					int row = (int)pos.x;
					int col = (int)pos.y;

					GenerateMonsterByPosition(battleLayer2, finalMonsters[index] as MonsterAttrClone, row, col, isBindGrid);
					
					index++;
				}
				else
				{
					neighborExceptList.Add(pos);
				}
				
				// Each tried cell leaves the pool, whether it was used or rejected.
				posList.RemoveAt(mapIndex);
			}
		}
	}
	
	/// <summary>
	/// Each boss goes at the grid centre by integer division: 7 rows and 9 columns give cell (3,
	/// 4).
	/// </summary>
	public static void GenerateMonsterInstForBoss(ArrayList finalMonsters)
	{
		for (int i = 0; i < finalMonsters.Count; i++)
		{
			BossMonsterAttrClone monsterAttr = (BossMonsterAttrClone)finalMonsters[i];
			int row = GameMacro.gridRows / 2;
			int col = GameMacro.gridCols / 2;
			
			GenerateBossMonster(monsterAttr, row, col);
		}
	}
	
	
	/// <summary>
	/// Builds a monster from the large prefab unless objMonster is given and registers it. For the
	/// three boss types it swaps the base Monster for the matching boss component, activates the
	/// object and returns it. In every other case it returns null, while the inactive base Monster
	/// stays in GameData.monsterList.
	/// </summary>
	public static Monster GenerateBossMonster(BossMonsterAttrClone monsterAttr, int row, int col, GameObject objMonster = null)
	{
		GameObject battleLayer2 = GameData.GetLayerByName("battleLayer2");
		
		if (objMonster == null)
		{
			objMonster = loading.monsterPrefab120;
		}
		
		
		if (monsterAttr != null && objMonster != null)
		{
			GameObject newMonster = (GameObject)Instantiate(objMonster);
			
			newMonster.SetActive(false);
			newMonster.name = "monster_" + row.ToString() + col.ToString();
			newMonster.transform.parent = battleLayer2.transform;
			newMonster.transform.localPosition = GridBase.GetPositionInGameScene(row, col, -1);
			newMonster.transform.localScale = new Vector3(1, 1, 1);
			
			Monster monsterInst = newMonster.GetComponent<Monster>();
			if (monsterInst)
			{
				monsterInst.MatrixPos = new Vector2(row, col);
				monsterInst.SetOccupancy();
				monsterAttr.SetToMonster(monsterInst);
				monsterInst.ForceInit();
				GameData.monsterList.Add(monsterInst);
				
				monsterInst.FitPosition();
				
				UISprite bg = monsterInst.bgComponent;
				bg.gameObject.SetActive(false);
				
				if (monsterInst && monsterInst.rangeMode == AttackRange.eRemote)
				{
					GameData.remoteMonsterList.Add(monsterInst);
				}
				
				if (monsterAttr.monsterLvlType == MonsterLevelType.eBoss)
				{
					Monster bossMonster = null;
					
					switch (monsterAttr.monsterType)
					{
					case (MonsterType.eSpawnerBoss):
						bossMonster = newMonster.AddComponent<SpawnerBossMonster>();
						break;
					case (MonsterType.eClonerBoss):
						bossMonster = newMonster.AddComponent<ClonerBossMonster>();
						break;
					case (MonsterType.eIronThroneBoss):
						IronThroneBossMonster ironMonster = newMonster.AddComponent<IronThroneBossMonster>();
						bossMonster = ironMonster;
						// The iron throne boss gets a separate mask sprite from Resources, placed
						// at the same local position on the same layer and stored in bgMask.
						GameObject prefabBossMask = Resources.Load<GameObject>(GameData.GetBattlePrefabPath("monster_boss_bg_mask"));
						GameObject objMask = Instantiate(prefabBossMask) as GameObject;
						objMask.name = "monster_" + row.ToString() + col.ToString() + "_bgMask";
						objMask.transform.parent = battleLayer2.transform;
						objMask.transform.localPosition = newMonster.transform.localPosition;
						objMask.transform.localScale = new Vector3(1, 1, 1);
						ironMonster.bgMask = objMask.GetComponent<UISprite>();
						
						break;
					default:
						break;
					}
					
					if (bossMonster != null)
					{
						// State is copied before the base component is destroyed. The base is then
						// removed from GameData's lists and the boss appended, and
						// remoteMonsterList gets the boss only if the base was in it.
						monsterInst.CopyTo(bossMonster);
						
						GameData.monsterList.Remove(monsterInst);
						GameData.monsterList.Add(bossMonster);
						if (GameData.remoteMonsterList.Remove(monsterInst))
						{
							GameData.remoteMonsterList.Add(bossMonster);
						}
						
						Destroy(monsterInst);
						
						newMonster.SetActive(true);
						
						MonsterDebugInfo(bossMonster);
						
						return bossMonster;
					}
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Spawns from the standard prefab. With isBindGrid the object starts inactive, and the cell's
	/// mask grid, if one is found, records it as its bound monster; without it the object stays
	/// active and unbound.
	/// </summary>
	public static void GenerateMonsterByPosition(GameObject layer2, MonsterAttrClone finalMonsterClone, int row, int col, bool isBindGrid)
	{
		MaskGrid myGrid = GridWork.FindMaskGrid(new Vector2(row, col));
		
		MonsterAttrClone randomMonster = finalMonsterClone;
		GameObject monsterPrefab = loading.monsterPrefab;
		
		if (monsterPrefab != null)
		{
			GameObject newMonster = (GameObject)Instantiate(monsterPrefab);
			
			if (isBindGrid)
			{
				newMonster.SetActive(false);	
			}
			newMonster.name = "monster_" + row.ToString() + col.ToString();
			newMonster.transform.parent = layer2.transform;
			newMonster.transform.localPosition = GridBase.GetPositionInGameScene(row, col, 0);
			newMonster.transform.localScale = Vector3.one;
			
			Monster monsterInst = newMonster.GetComponent<Monster>();
			if (monsterInst)
			{
				monsterInst.MatrixPos = new Vector2(row, col);
				monsterInst.SetOccupancy();
				randomMonster.SetToMonster(monsterInst);
				monsterInst.ForceInit();
				GameData.monsterList.Add(monsterInst);
				
				if (monsterInst && monsterInst.rangeMode == AttackRange.eRemote)
				{
					GameData.remoteMonsterList.Add(monsterInst);
				}
				
				if (myGrid != null && isBindGrid)
				{
					myGrid.bindObject = newMonster;
					myGrid.bindType = MaskGridBindType.eMonster;
				}
				
				MonsterDebugInfo(monsterInst);
			}
		}
	}
	
	/// <summary>
	/// Spawns a random type from the level's full base map at a scene position with a fresh level
	/// roll. The monster is active and added to monsterList, but it gets no SetOccupancy call and
	/// is not added to remoteMonsterList.
	/// </summary>
	public static Monster GenerateMonsterInst(Vector3 pos)
	{
		Monster monsterInst = null;
		
		List<MonsterAttrClone> commonList = new List<MonsterAttrClone>();
		foreach(MonsterAttrClone monsterClone in GameData.curLvlMonsterBaseMap.Values)
		{
			if (monsterClone != null)
			{
				commonList.Add(monsterClone);
			}
		}
		
		GameObject battleLayer2 = GameData.GetLayerByName("battleLayer2");
		int index = UnityEngine.Random.Range(0, commonList.Count);
		MonsterAttrClone monsterAttr = commonList[index].DeepClone<MonsterAttrClone>();
		
		MakeMonster(ref monsterAttr);
		
		GameObject monsterPrefab = loading.monsterPrefab;
		if (monsterPrefab != null)
		{
			Vector2 grid = MaskGrid.Pos2Det(pos);
			
			GameObject newMonster = (GameObject)Instantiate(monsterPrefab);
			newMonster.name = "monster_" + grid.x.ToString() + grid.y.ToString();
			newMonster.transform.parent = battleLayer2.transform;
			newMonster.transform.localPosition = new Vector3(pos.x, pos.y, -2);
			newMonster.transform.localScale = Vector3.one;
			
			newMonster.SetActive(true);
			
			monsterInst = newMonster.GetComponent<Monster>();
			if (monsterInst)
			{
				monsterInst.MatrixPos = MaskGrid.Pos2Det(pos);
				monsterAttr.SetToMonster(monsterInst);
				monsterInst.ForceInit();
				
				MonsterDebugInfo(monsterInst);
				
				GameData.monsterList.Add(monsterInst);
			}
		}
		
		return monsterInst;
	}
	
	public static Monster GenerateMonsterInst(int id, Vector3 pos)
	{
		Monster monsterInst = null;
		
		GameObject battleLayer2 = GameData.GetLayerByName("battleLayer2");
		
		// The attributes come from the id lookup and are then rolled by MakeMonster.
		MonsterAttrClone monsterAttr = MonsterAttrClone.GetMonsterById(id, true);
		
		MakeMonster(ref monsterAttr);
		
		GameObject monsterPrefab = loading.monsterPrefab;
		if (monsterPrefab != null)
		{
			Vector2 grid = MaskGrid.Pos2Det(pos);
			
			GameObject newMonster = (GameObject)Instantiate(monsterPrefab);
			newMonster.name = "monster_" + grid.x.ToString() + grid.y.ToString();
			newMonster.transform.parent = battleLayer2.transform;
			newMonster.transform.localPosition = new Vector3(pos.x, pos.y, -2);
			newMonster.transform.localScale = Vector3.one;
			
			monsterInst = newMonster.GetComponent<Monster>();
			if (monsterInst)
			{
				// Added to visiableMonsterList at most once. Unlike the other positional overloads
				// this one never calls SetActive, so the object keeps the prefab's active state.
				if (GameData.visiableMonsterList.IndexOf(monsterInst) == -1)
				{
					GameData.visiableMonsterList.Add(monsterInst);
				}
				
				monsterInst.MatrixPos = MaskGrid.Pos2Det(pos);
				monsterAttr.SetToMonster(monsterInst);
				monsterInst.ForceInit();
				
				MonsterDebugInfo(monsterInst);
				
				GameData.monsterList.Add(monsterInst);
			}
		}
		
		return monsterInst;
	}
	
	/// <summary>
	/// Spawns the given clone unchanged, with no MakeMonster roll, and picks the normal, 80 or 120
	/// prefab by sizeType.
	/// </summary>
	public static Monster GenerateMonsterInst(MonsterAttrClone monsterClone, Vector3 pos, MonsterSizeType sizeType = MonsterSizeType.eNormal)
	{
		Monster monsterInst = null;
		
		GameObject battleLayer2 = GameData.GetLayerByName("battleLayer2");
		
		GameObject monsterPrefab = loading.monsterPrefab;
		switch (sizeType)
		{
		case (MonsterSizeType.eNormal):
			monsterPrefab = loading.monsterPrefab;
			break;
		case (MonsterSizeType.eMedium):
			monsterPrefab = loading.monsterPrefab80;
			break;
		case (MonsterSizeType.eLarge):
			monsterPrefab = loading.monsterPrefab120;
			break;
		}

		
		if (monsterPrefab != null)
		{
			Vector2 grid = MaskGrid.Pos2Det(pos);
			
			GameObject newMonster = (GameObject)Instantiate(monsterPrefab);
			newMonster.name = "monster_" + grid.x.ToString() + grid.y.ToString();
			newMonster.transform.parent = battleLayer2.transform;
			newMonster.transform.localPosition = new Vector3(pos.x, pos.y, -2);
			newMonster.transform.localScale = Vector3.one;
			
			newMonster.SetActive(true);
			
			monsterInst = newMonster.GetComponent<Monster>();
			if (monsterInst)
			{
				monsterInst.MatrixPos = MaskGrid.Pos2Det(pos);
				monsterClone.SetToMonster(monsterInst);
				monsterInst.ForceInit();
				
				MonsterDebugInfo(monsterInst);
				
				GameData.monsterList.Add(monsterInst);
			}
		}
		
		return monsterInst;
	}
	
	
	protected static void MonsterDebugInfo(Monster monster)
	{
		
	}
	
	/// <summary>
	/// Rebuilds a live monster from its base entry by id, with a fresh level roll plus the elite
	/// boosts; DowngradeMonster does the same without the elite step.
	/// </summary>
	public static void UpgradeMonster(ref Monster monster)
	{
		MonsterAttrClone clone = GameData.curLvlMonsterBaseMap[monster.id].DeepClone<MonsterAttrClone>();
		MakeMonster(ref clone);
		InitEliteMonster(ref clone);
		clone.SetToMonster(monster);
	}
	
	public static void DowngradeMonster(ref Monster monster)
	{
		MonsterAttrClone clone = GameData.curLvlMonsterBaseMap[monster.id].DeepClone<MonsterAttrClone>();
		MakeMonster(ref clone);
		clone.SetToMonster(monster);
	}
	
	/// <summary>
	/// Reshapes the monster as a random close type from the last generation's pool and removes it
	/// from GameData.remoteMonsterList; returns false if that pool is empty.
	/// </summary>
	public static bool Remote2Close(ref Monster monster)
	{
		if (closeMonsterList.Count <= 0)
		{
			return false;
		}
		
		int index = UnityEngine.Random.Range(0, closeMonsterList.Count);
		MonsterAttrClone clone = closeMonsterList[index].DeepClone<MonsterAttrClone>();
		MakeMonster(ref clone);
		clone.SetToMonster(monster);
		GameData.remoteMonsterList.Remove(monster);
		
		return true;
	}
	
	/// <summary>
	/// Mirror of Remote2Close: draws a remote type and adds the monster to
	/// GameData.remoteMonsterList.
	/// </summary>
	public static bool Close2Remote(ref Monster monster)
	{
		if (remoteMonsterList.Count <= 0)
		{
			return false;
		}
		
		int index = UnityEngine.Random.Range(0, remoteMonsterList.Count);
		MonsterAttrClone clone = remoteMonsterList[index].DeepClone<MonsterAttrClone>();
		MakeMonster(ref clone);
		clone.SetToMonster(monster);
		GameData.remoteMonsterList.Add(monster);
		
		return true;
	}
	
	/// <summary>
	/// The forced pick leaves the tallies alone, and the monster goes through the normal grid
	/// placement.
	/// </summary>
	public static bool AddCloseMonster()
	{
		MonsterAttrClone clone = GenerateCloseMonster(true);
		if (clone != null)
		{
			ArrayList clones = new ArrayList();
			clones.Add(clone);
			GenerateMonsterInst(clones);
			
			return true;
		}
		
		return false;
	}
}
