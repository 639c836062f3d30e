/*
 * Decides, cell by cell, whether a random interactive element appears, and creates its prefab
 * under the battleLayer1 layer. The element can be a blood pickup, a trap, terrain or an auxiliary
 * facility. For each type, the base maps copy the allowed number of appearances from GameData
 * once. The matching current maps and the sub-type counters are zeroed by InitInteractivePool,
 * which must run before any Generate call that picks a random type, because those calls index the
 * maps directly. GetElement rolls the scene probabilities, and PreGenerate and CheckInteractive
 * act on that result through GenerateBlood, GenerateTrap, GenerateTerrain or GenerateAuxiliary.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractivePool
{
	/// <summary>
	/// Every trap GenerateTrap instantiates is appended here, whether shown or hidden; ClearTrap
	/// destroys them all and empties the list.
	/// </summary>
	public static List<GameObject> trapList = new List<GameObject>();
	public static int curAltarCount = 0;

	/// <summary>
	/// Counts of traps, auxiliaries and terrains picked from the sub-type lists since the last
	/// reset; each is capped by the matching sub...AppearNums in GameData.interactiveAttr and
	/// zeroed by InitInteractivePool.
	/// </summary>
	protected static int curSubTrapCount  = 0;
	protected static int curSubAuxiliaryCount = 0;
	protected static int curSubTerrainCount = 0;

	/// <summary>
	/// Set once a generic temple is picked in GenerateAuxiliary, so at most one randomly chosen
	/// temple appears until InitInteractivePool clears it.
	/// </summary>
	protected static bool isTempleGenerated = false;


	/// <summary>
	/// The base map holds each trap type's appearance cap copied from GameData.trapBaseMap; the
	/// current map counts how many of each type were placed since the last reset.
	/// </summary>
	protected static Dictionary<TrapType,int> trapAppearNumsBaseMap = null;
	protected static Dictionary<TrapType,int> trapAppearNumsCurMap = null;

	protected static void InitTrapMaps()
	{
		// The caps are built only on the first call and reused afterwards, so later changes to
		// GameData.trapBaseMap are not picked up.
		if(trapAppearNumsBaseMap == null)
		{
			trapAppearNumsBaseMap = new Dictionary<TrapType, int>();

			foreach( TrapType type in GameData.trapBaseMap.Keys )
			{
				trapAppearNumsBaseMap.Add(type,GameData.trapBaseMap[type].appearNums);
			}
		}


		// On first use the current map gets one zero entry per base key; on later calls its
		// existing entries are zeroed in place.
		if(trapAppearNumsCurMap == null)
		{
			trapAppearNumsCurMap = new Dictionary<TrapType, int>();

			foreach( TrapType type in trapAppearNumsBaseMap.Keys )
			{
				trapAppearNumsCurMap.Add(type,0);
			}
		}
		else
		{
			// Keys are copied into a list first, because assigning to the dictionary while
			// enumerating its Keys can invalidate the enumerator and throw.
			List<TrapType> typeList = new List<TrapType>(trapAppearNumsCurMap.Keys);

			foreach( TrapType type in typeList )
			{
				trapAppearNumsCurMap[type] = 0;
			}
		}

	}



	/// <summary>
	/// Same base/current pairing as the trap maps, with eTemple added to the caps.
	/// </summary>
	protected static Dictionary<AuxiliaryType,int> auxiliaryAppearNumsBaseMap = null;
	protected static Dictionary<AuxiliaryType,int> auxiliaryAppearNumsCurMap = null;

	protected static void InitAuxiliaryMaps()
	{
		if(auxiliaryAppearNumsBaseMap == null)
		{
			auxiliaryAppearNumsBaseMap = new Dictionary<AuxiliaryType, int>();

			foreach( AuxiliaryType type in GameData.auxiliaryBaseMap.Keys )
			{
				auxiliaryAppearNumsBaseMap.Add(type,GameData.auxiliaryBaseMap[type].appearNums);
			}

			// eTemple gets a hand-set cap of one; Add throws ArgumentException if
			// GameData.auxiliaryBaseMap already contains that key.
			auxiliaryAppearNumsBaseMap.Add(AuxiliaryType.eTemple,1);

		}


		if(auxiliaryAppearNumsCurMap == null)
		{
			auxiliaryAppearNumsCurMap = new Dictionary<AuxiliaryType, int>();

			foreach( AuxiliaryType type in auxiliaryAppearNumsBaseMap.Keys )
			{
				auxiliaryAppearNumsCurMap.Add(type,0);
			}
		}
		else
		{
			List<AuxiliaryType> typeList = new List<AuxiliaryType>(auxiliaryAppearNumsCurMap.Keys);
			
			foreach( AuxiliaryType type in typeList )
			{
				auxiliaryAppearNumsCurMap[type] = 0;
			}
		}
		
	}


	/// <summary>
	/// Same base/current pairing as the trap maps, built from GameData.terrainBaseMap.
	/// </summary>
	protected static Dictionary<TerrainType,int> terrainAppearNumsBaseMap = null;
	protected static Dictionary<TerrainType,int> terrainAppearNumsCurMap = null;
	
	protected static void InitTerrainMaps()
	{
		if(terrainAppearNumsBaseMap == null)
		{
			terrainAppearNumsBaseMap = new Dictionary<TerrainType, int>();
			
			foreach( TerrainType type in GameData.terrainBaseMap.Keys )
			{
				terrainAppearNumsBaseMap.Add(type,GameData.terrainBaseMap[type].appearNums);
			}
		}
		
		
		if(terrainAppearNumsCurMap == null)
		{
			terrainAppearNumsCurMap = new Dictionary<TerrainType, int>();
			
			foreach( TerrainType type in terrainAppearNumsBaseMap.Keys )
			{
				terrainAppearNumsCurMap.Add(type,0);
			}
		}
		else
		{
			List<TerrainType> typeList = new List<TerrainType>(terrainAppearNumsCurMap.Keys);
			
			foreach( TerrainType type in typeList )
			{
				terrainAppearNumsCurMap[type] = 0;
			}
		}
		
	}

	/// <summary>
	/// When GenerateAuxiliary randomly picks the generic eTemple, it replaces it with one of these,
	/// chosen uniformly.
	/// </summary>
	protected static List<AuxiliaryType>  templeTypeList = new List<AuxiliaryType>()
	{
		AuxiliaryType.eWealthTemple,
		AuxiliaryType.eLifeTemple,
		AuxiliaryType.eLukyTemple,
		AuxiliaryType.eManaTemple,
		AuxiliaryType.eResistTemple
	};


	/// <summary>
	/// Resets the per-pool state: it builds the caps on first use, zeroes every current count and
	/// sub-type counter, and allows a temple again. Call it before generating a new pool.
	/// </summary>
	public static void InitInteractivePool()
	{

		InitTrapMaps();
		InitAuxiliaryMaps();
		InitTerrainMaps();

		curSubTrapCount  = 0;
		curSubAuxiliaryCount = 0;
		curSubTerrainCount = 0;

		isTempleGenerated = false;

	}


	/// <summary>
	/// Rolls the scene probabilities in a fixed order and returns the first that succeeds, so each
	/// later kind only gets a chance when every earlier roll fails. If CheckRate(p) succeeds with
	/// chance p, a combined blood chance of 0.1 and a trapProb of 0.2 give an effective trap chance
	/// of 0.9 × 0.2 = 0.18. eUnknow means nothing was chosen.
	/// </summary>
	public static InteractiveElementType GetElement()
	{
		
		if( CommonUtils.CheckRate(GameData.sceneAttr.bloodVialProb + BloodVialRateIncAffix.bloodVialRate) )
		{
			return InteractiveElementType.eHpRestore;
		}
		else if(CommonUtils.CheckRate(GameData.sceneAttr.trapProb))   
		{
			return InteractiveElementType.eHpLose;
		}
		else if(CommonUtils.CheckRate(GameData.sceneAttr.terrainProb))
		{
			return InteractiveElementType.eTerrain;
		}
		else if(CommonUtils.CheckRate(GameData.sceneAttr.auxiliaryProb))
		{
			return InteractiveElementType.eAuxiliary;
		}
		else 
		{
			return InteractiveElementType.eUnknow;
		}
	}
	

	/// <summary>
	/// Used while laying out a pool: it rolls an element, creates it hidden and binds it to the
	/// grid cell at matrixPos through HelpBehavior.InitGridBind. It returns false only when there
	/// is no current hero or nothing was rolled; a rolled element that is then blocked or capped
	/// still returns true.
	/// </summary>
	public static bool PreGenerate(Vector2 matrixPos)
	{		
		bool isGenerated = false;

		Hero hero = Hero.GetCurHero();
		if(hero==null)
			return isGenerated;
		
		InteractiveElementType eType = GetElement();
		
		
		MaskGrid grid = GridWork.FindMaskGrid(matrixPos);
		switch(eType)
		{
		case InteractiveElementType.eHpRestore:   
		{
			// Blood is placed only in a new game; otherwise the roll still counts as generated.
			if(GameData.isNewGame)
			{
				HelpBehavior.InitGridBind(grid,MaskGridBindType.eBlood,GenerateBlood(matrixPos,false));
			}
			
			isGenerated  = true;
		}
			break;
			
			
		case InteractiveElementType.eHpLose:  
		{
			// The trap type is left to GenerateTrap, which applies the main/sub-type caps and the
			// rock neighbour checks.
			HelpBehavior.InitGridBind(grid,MaskGridBindType.eTrap,GenerateTrap(matrixPos,TrapType.eUnknow,false));

			isGenerated  = true;
		}
			break;
			
			
		case InteractiveElementType.eTerrain:   
		{
			//限制每个格子周围
			if( !GridWork.CheckElementAroundByType(grid.MatrixPos,MaskGridBindType.eTerrain) 
			   && !GridWork.CheckElementAroundForRock(grid.MatrixPos))
			{
				
				// Reached only when neither neighbour check finds terrain or rock around the cell.
				HelpBehavior.InitGridBind(grid,MaskGridBindType.eTerrain,GenerateTerrain(matrixPos,TerrainType.eUnknow,false));
			}
			
			isGenerated  = true;
		}
			break;
			
			
		case InteractiveElementType.eAuxiliary:
		{
			// Auxiliaries are skipped when they are banned for this game or when a neighbouring
			// cell already holds one.
			if( !GameData.isBanAuxiliary && !GridWork.CheckElementAroundByType(grid.MatrixPos,MaskGridBindType.eAuxiliary))
			{
				AuxiliaryBase auxiliary = GenerateAuxiliary(matrixPos,AuxiliaryType.eUnknow,false);

				if(auxiliary!=null)
				{
					//图图 特殊处理
					if(auxiliary.type!=AuxiliaryType.eTotem)
					{
						HelpBehavior.InitGridBind(grid,MaskGridBindType.eAuxiliary,auxiliary.gameObject);
					}
					else
					{
						// A totem is not bound to this cell, because GenerateAuxiliary placed it
						// at GameData.entryVector; it is activated at once instead of waiting
						// hidden like bound elements.
						auxiliary.gameObject.SetActive(true);
					}
				}
			}
			
			isGenerated  = true;
		}
			break;
			
		default:
			
			DebugInfo.SetLuckyInfo("Lucky Event: None");
			
			break;
		}
		
		return isGenerated;
	}

	/// <summary>
	/// Immediate variant with no grid binding: only the blood and trap outcomes create anything,
	/// and they are visible at once. Terrain and auxiliary rolls fall to the default branch and
	/// return false.
	/// </summary>
	public static bool CheckInteractive(Vector2 matrixPos)
	{

		bool isGenerated = false;

		Hero hero = Hero.GetCurHero();
		if(hero==null)
			return isGenerated;

		InteractiveElementType eType = GetElement();


		switch(eType)
		{
		case InteractiveElementType.eHpRestore:   
		{
			DebugInfo.SetLuckyInfo("Lucky Event: Restore 5 Hp");

			GenerateBlood(matrixPos);

			isGenerated  = true;
		}
			break;


		case InteractiveElementType.eHpLose:  
		{
			DebugInfo.SetLuckyInfo("Lucky Event: Lose 2 Hp");


			GenerateTrap(matrixPos);

			isGenerated  = true;
		}
			break;

		default:
			
			DebugInfo.SetLuckyInfo("Lucky Event: None");
			
			break;
		}

		return isGenerated;
	}

	/// <summary>
	/// Creates a trap at matrixPos. With eUnknow, the main trap type is chosen with chance
	/// mainTrapRate, otherwise a random entry of subTrapTypeList. Either choice returns null once
	/// its per-type cap is reached, and a sub pick also returns null once curSubTrapCount reaches
	/// subTrapAppearNums. An explicit type skips every cap and neighbour check.
	/// </summary>
	public static GameObject GenerateTrap(Vector2 matrixPos,TrapType type = TrapType.eUnknow,bool isDisplay = true)
	{
		GameObject trapPrefab = null;
		
		if(type == TrapType.eUnknow)
		{
			if(CommonUtils.CheckRate(GameData.interactiveAttr.mainTrapRate))
			{
				type = GameData.interactiveAttr.mainTrapType;

				// With a cap of 3 for the main type, the fourth main pick returns null and counts
				// nothing.
				if(trapAppearNumsCurMap[type] >= trapAppearNumsBaseMap[type])
				{
					return null;
				}

				trapAppearNumsCurMap[type]++;
			
			}
			else
			{

				List<TrapType> subTrapTypeList = GameData.interactiveAttr.subTrapTypeList;
				
				if(subTrapTypeList!=null && subTrapTypeList.Count > 0)
				{
					int i = Random.Range(0,subTrapTypeList.Count);
					type = subTrapTypeList[i];

					// Counters move only after both limits pass, so a rejected sub pick uses up no
					// slot.
					if(curSubTrapCount >= GameData.interactiveAttr.subTrapAppearNums ||
					   trapAppearNumsCurMap[type] >= trapAppearNumsBaseMap[type])
					{
						return null;
					}

					curSubTrapCount++;
					trapAppearNumsCurMap[type]++;
				}
				else
				{
					return null;
				}
				
			}



			// Rock traps are refused next to rock or terrain; the counters above were already
			// incremented, so a refused rock still uses up its slot.
			if(type == TrapType.eRockTrap)
			{
				if(GridWork.CheckElementAroundForRock(matrixPos))
				{
					return null;
				}

				if(GridWork.CheckElementAroundByType(matrixPos,MaskGridBindType.eTerrain))
				{
					return null;
				}
			}


		}



		switch(type)
		{
		case TrapType.eSpikeTrap: 
		{
			// In a venom special scene the spike trap has no prefab, so it ends at the null return
			// below.
			if(SpecialSceneManager.curSpecialScene!=null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eVenom)
			{
				trapPrefab = null;
			}
			else
			{
				trapPrefab = Resources.Load(GameData.GetSpriteSheetAnimationPrefabPath("spike_trap_ani_1")) as GameObject;
			}
		}
			break;


		case TrapType.eAcidTrap:  
		{
			trapPrefab = Resources.Load(GameData.GetSpriteSheetAnimationPrefabPath("acid_trap_ani")) as GameObject;
		}
			break;


		case TrapType.eGhostTrap: 
		{
			trapPrefab = Resources.Load(GameData.GetSpriteSheetAnimationPrefabPath("soul_trap_ani")) as GameObject;
		}
			break;


		case TrapType.eVenomTrap: 
		{
			trapPrefab = Resources.Load(GameData.GetSpriteSheetAnimationPrefabPath("venom_trap_ani")) as GameObject;
		}
			break;


		case TrapType.eBombTrap:	
		{
			trapPrefab = Resources.Load(GameData.GetBattlePrefabPath("bomb")) as GameObject;
		}
			break;


		case TrapType.eRockTrap: 
		{
			trapPrefab = Resources.Load(GameData.GetSpriteSheetAnimationPrefabPath("rock_ani")) as GameObject;
		}
			break;

		//TrapType.eUnknow 整体应该不能达到
		}
		
		
		// A type with no case in the switch leaves the prefab null and produces no trap.
		if (trapPrefab == null)
		{
			return null;
		}


		GameObject trap = GameObject.Instantiate(trapPrefab) as GameObject;
		// The name joins x and y with no separator, so cells (1,12) and (11,2) both give
		// "trap_112".
		trap.name =  "trap_" + matrixPos.x.ToString() +  matrixPos.y.ToString();
		trap.transform.parent = (GameData.GetLayerByName("battleLayer1").transform) ; 
		// Only a zero local position is set here; the cell placement is done by
		// TrapBase.FitPositionTk2Ngui, which runs after matrixPos is assigned.
		trap.transform.localPosition = Vector3.zero;
		trap.transform.localScale = Vector3.one;
		
		
		if(trap)
		{
			TrapBase trapBase = trap.GetComponent<TrapBase>();
			trapBase.type = type;
			trapBase.matrixPos = matrixPos;
			
			trapBase.FitPositionTk2Ngui();
			
			trapList.Add(trap);

			// Activation comes last, after the trap is configured and listed, so hidden traps from
			// PreGenerate are still tracked for ClearTrap.
			trap.SetActive(isDisplay);
		}


		return trap;
	}

	public static void ClearTrap()
	{
		for(int i = 0 ; i < trapList.Count ; i++)
		{
			GameObject.Destroy(trapList[i]);
		}
		
		trapList.Clear();
	}


	//-----------------------------------------------------

	public static GameObject GenerateBlood(Vector2 matrixPos,bool isDisplay = true)
	{
		// Blood has no caps and no type choice: it is created under battleLayer1, placed directly
		// at the cell position given by MaskGrid.Det2Pos, and tagged with matrixPos through
		// BloodItem.
		GameObject bloodPrefab = Resources.Load(GameData.GetBattlePrefabPath("blood"),typeof(GameObject)) as GameObject;
		GameObject bloodGo = GameObject.Instantiate(bloodPrefab) as GameObject;
		bloodGo.name = "blood_" + matrixPos.x.ToString() +  matrixPos.y.ToString();
		
		bloodGo.transform.parent = (GameData.GetLayerByName("battleLayer1").transform) ; 
		bloodGo.transform.localPosition =  MaskGrid.Det2Pos((int)matrixPos.x,(int)matrixPos.y);
		bloodGo.transform.localScale = Vector3.one;
		
		
		bloodGo.SetActive(isDisplay);
		
		BloodItem bloodItem =   bloodGo.GetComponent<BloodItem>();
		bloodItem.matrixPos = matrixPos;

		return bloodGo;
	}



	/// <summary>
	/// Uses the same main/sub selection and caps as GenerateTrap, but with the terrain maps and
	/// curSubTerrainCount. There is no neighbour check here; PreGenerate does that before calling.
	/// </summary>
	public static GameObject GenerateTerrain(Vector2 matrixPos,TerrainType type = TerrainType.eUnknow,bool isDisplay = true)
	{

		if(type == TerrainType.eUnknow)
		{
			if(CommonUtils.CheckRate(GameData.interactiveAttr.mainTerrainRate))
			{
				type = GameData.interactiveAttr.mainTerrainType;
				
				if(terrainAppearNumsCurMap[type] >= terrainAppearNumsBaseMap[type])
				{
					return null; 
				}
				
				terrainAppearNumsCurMap[type]++;
				
			}
			else
			{
				
				List<TerrainType> subTerrainTypeList = GameData.interactiveAttr.subTerrainTypeList;
				
				if(subTerrainTypeList!=null && subTerrainTypeList.Count > 0)
				{
					int i = Random.Range(0,subTerrainTypeList.Count);
					type = subTerrainTypeList[i];

					if(curSubTerrainCount >= GameData.interactiveAttr.subTerrainAppearNums ||
					   terrainAppearNumsCurMap[type] >= terrainAppearNumsBaseMap[type])
					{
						return null;
					}

					curSubTerrainCount++;
					terrainAppearNumsCurMap[type]++;
				}
				else
				{
					return null;
				}
				
			}
		}
		
		if(type == TerrainType.eUnknow)
		{
			// An explicit eUnknow is replaced by enum value 1 or 2, because Random.Range with int
			// bounds excludes the maximum.
			type = (TerrainType)Random.Range(1,3);
		}
		
		string path = string.Empty;
	
		// Only eChasm and eColumn set a prefab path; any other type leaves path empty.
		switch(type)
		{
			case TerrainType.eChasm:
				path = GameData.GetSpriteSheetAnimationPrefabPath("floor_broken");
				break;

			case TerrainType.eColumn:
				path = GameData.GetBattlePrefabPath("pillars");
                break;
		}

		GameObject terrainPrefab = Resources.Load(path,typeof(GameObject)) as GameObject;
		
		
		GameObject terrainGo = GameObject.Instantiate(terrainPrefab) as GameObject;
		terrainGo.name = "terrain_" + matrixPos.x.ToString() +  matrixPos.y.ToString();
		
		terrainGo.transform.parent = (GameData.GetLayerByName("battleLayer1").transform) ; 
		// Unlike traps, terrain is placed at the cell position directly, and its TerrainItem, if
		// there is one, receives matrixPos.
		terrainGo.transform.localPosition =  MaskGrid.Det2Pos((int)matrixPos.x,(int)matrixPos.y);
		terrainGo.transform.localScale = Vector3.one;
		
		terrainGo.SetActive(isDisplay);


		TerrainItem terrainItem = terrainGo.GetComponent<TerrainItem>();
		if(terrainItem!=null)
		{
			terrainItem.MatrixPos = matrixPos;
		}


		return terrainGo;
	}


	/// <summary>
	/// Only the generic eTemple counts; the concrete temple types do not, because the generic pick
	/// is swapped for one of them later.
	/// </summary>
	protected static bool IsTemple(AuxiliaryType type)
	{
		return type == AuxiliaryType.eTemple;
	}



	/// <summary>
	/// Chooses and creates an auxiliary. With eUnknow, the main type is tried first with chance
	/// mainAuxiliaryRate, while it is under its cap. Otherwise the sub list is used: a listed
	/// eTotem under its cap is chosen with chance 0.4, and if it is not chosen the pick falls back
	/// to a uniform choice from the list. A chosen eTemple is then swapped for a random concrete
	/// temple.
	/// </summary>
	public static AuxiliaryBase GenerateAuxiliary(Vector2 matrixPos,AuxiliaryType type = AuxiliaryType.eUnknow,bool isDisplay = true)
	{

		if(type == AuxiliaryType.eUnknow)
		{
			type = GameData.interactiveAttr.mainAuxiliaryType;
			// Because the cap is part of this condition, a main type at its cap falls through to
			// the sub list instead of returning null.
			if( CommonUtils.CheckRate(GameData.interactiveAttr.mainAuxiliaryRate) && 
			   auxiliaryAppearNumsCurMap[type] < auxiliaryAppearNumsBaseMap[type])
			{
				//完美神殿 并不认为是基本设施
				if(GameData.gameMode == GameMode.eNormal)
				{
					if( isTempleGenerated && IsTemple(type) )
						return null;
				}
				else
				{
					// && binds tighter than ||, so this reads (temple and usedCounts >= 10) or
					// (temple already generated).
					if(IsTemple(type) && TempleAuxiliaryBase.usedCounts>=10 || isTempleGenerated && IsTemple(type) )
						return null;
				}


				if(auxiliaryAppearNumsCurMap[type] >= auxiliaryAppearNumsBaseMap[type])
				{
					return null;
				}

				auxiliaryAppearNumsCurMap[type]++;
			}
			else
			{
				// Reset so the totem test below can tell whether it chose a type.
				type = AuxiliaryType.eUnknow;
				
				List<AuxiliaryType> subAuxiliaryTypeList = GameData.interactiveAttr.subAuxiliaryTypeList;
				
				if(subAuxiliaryTypeList!=null && subAuxiliaryTypeList.Count > 0)
				{
					if(subAuxiliaryTypeList.IndexOf(AuxiliaryType.eTotem)!=-1)
					{
						//图图修正

						if(auxiliaryAppearNumsCurMap[AuxiliaryType.eTotem] < auxiliaryAppearNumsBaseMap[AuxiliaryType.eTotem] && 
						   CommonUtils.CheckRate(0.4f)) //40%概率
						{
							type = AuxiliaryType.eTotem;
						}
					}


					if(type == AuxiliaryType.eUnknow)
					{
						int i = Random.Range(0,subAuxiliaryTypeList.Count);
						type = subAuxiliaryTypeList[i];
					}


					if(GameData.gameMode == GameMode.eNormal)
					{
						if( isTempleGenerated && IsTemple(type) )
							return null;
					}
					else
					{
						if(IsTemple(type) && TempleAuxiliaryBase.usedCounts>=10 || isTempleGenerated && IsTemple(type) )
							return null;
					}


					// Both limits must pass before either counter moves.
					if(curSubAuxiliaryCount >= GameData.interactiveAttr.subAuxiliaryAppearNums || 
					   auxiliaryAppearNumsCurMap[type] >= auxiliaryAppearNumsBaseMap[type])
					{
						return null;
					}

					curSubAuxiliaryCount++;
					auxiliaryAppearNumsCurMap[type]++;
				}
				else
				{
					return null;
				}
				
			}


			if(IsTemple(type))
			{
				Debug.Log("temple call");

				int index = Random.Range(0,templeTypeList.Count);
				type = templeTypeList[index];

				// Set only on this random path; an explicit temple type passed in does not set it.
				isTempleGenerated = true;
			}
		}

	
		GameObject prefab = null;
		
		switch(type)
		{
		case AuxiliaryType.eEtchCleaner:
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_etchCleaner"),typeof(GameObject)) as GameObject;
		}
			break;
			
			
		case AuxiliaryType.eArmorCleaner:   
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_armorCleaner"),typeof(GameObject)) as GameObject;
		}
			break;
			
			
		case AuxiliaryType.eArmorMender:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_armorMender"),typeof(GameObject)) as GameObject;
		}
			break;
			
			
		case AuxiliaryType.eCurseCleaner:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_curseCleaner"),typeof(GameObject)) as GameObject;
		}
			break;
			
		case AuxiliaryType.eAtkRobot:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_atkRobot"),typeof(GameObject)) as GameObject;
		}
			break;
			
		case AuxiliaryType.eMonsterCleaner:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_monsterCleaner"),typeof(GameObject)) as GameObject;
		}
			break;
			
		case AuxiliaryType.eTombstone:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_tombstoneAuxiliary"),typeof(GameObject)) as GameObject;
		}
			break;

		case AuxiliaryType.eBallista:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_ballistaAuxiliary"),typeof(GameObject)) as GameObject;
		}
			break;
			
		case AuxiliaryType.eTent:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_tentAuxiliary"),typeof(GameObject)) as GameObject;
		}
			break;

		case AuxiliaryType.eLifeTemple:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_life_temple"),typeof(GameObject)) as GameObject;

			DMSystem.debugStr+="Temple =>" + type.ToString() + "\n";
		}
			break;

		case AuxiliaryType.eLukyTemple:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_lucky_temple"),typeof(GameObject)) as GameObject;
			
			DMSystem.debugStr+="Temple =>" + type.ToString() + "\n";
		}
			break;		

		case AuxiliaryType.eManaTemple:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_mana_temple"),typeof(GameObject)) as GameObject;
			
			DMSystem.debugStr+="Temple =>" + type.ToString() + "\n";
		}
			break;		
			
		case AuxiliaryType.eResistTemple:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_resist_temple"),typeof(GameObject)) as GameObject;
			
			DMSystem.debugStr+="Temple =>" + type.ToString() + "\n";
		}
			break;		

		case AuxiliaryType.eWealthTemple:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_wealth_temple"),typeof(GameObject)) as GameObject;

			DMSystem.debugStr+="Temple =>" + type.ToString() + "\n";
		}
			break;		
			
		case AuxiliaryType.eLifeIdol:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_lifedo"),typeof(GameObject)) as GameObject;

			DMSystem.debugStr+="Temple =>" + type.ToString() + "\n";
		}
			break;
			
		case AuxiliaryType.eMagicIdol:    
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_magicdo"),typeof(GameObject)) as GameObject;

			DMSystem.debugStr+="Temple =>" + type.ToString() + "\n";
		}
			break;

			
		case AuxiliaryType.eTotem: //图图
		{
			prefab = Resources.Load(GameData.GetBattlePrefabPath("auxiliary_totem"),typeof(GameObject)) as GameObject;

			// The totem ignores the requested cell and is created at the entry position, which is
			// why PreGenerate does not bind it to the rolled cell.
			matrixPos = GameData.entryVector;

			DMSystem.debugStr+="Temple =>" + type.ToString() + "\n";
		}
			break;
		}
		
		
		GameObject go = null;
		
		// A type with no case, including an eTemple passed in explicitly, leaves prefab null, and
		// the method returns null.
		if( prefab != null )
		{
			go = GameObject.Instantiate(prefab) as GameObject;
			go.name =  "auxiliary_" + matrixPos.x.ToString() +  matrixPos.y.ToString();
			
			go.transform.parent = (GameData.GetLayerByName("battleLayer1").transform) ; 
			// No local position is set here; AuxiliaryBase.FitPosition places the object after
			// MatrixPos and type are assigned.
			go.transform.localScale = Vector3.one;
			
			
			go.SetActive(isDisplay);
			
			
			
			AuxiliaryBase terrainItem = go.GetComponent<AuxiliaryBase>();
			terrainItem.MatrixPos = matrixPos;
			terrainItem.type = type;
			

			terrainItem.FitPosition();


			return terrainItem;
		}
		
		
		return null;
	}
}
