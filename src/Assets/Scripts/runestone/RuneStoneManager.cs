/*
 * Decides whether a monster drops a rune stone, spawns the dropped stone on the battle grid, and
 * edits the player's stone counts held in GameData.starList. Counts live in UserStarsAttribute
 * entries keyed by main type and sub type, and the pick-up and delete paths change them through
 * starNums followed by UpdateData. Sub types are drawn from 1 to 3, because Unity's integer
 * Random.Range excludes its upper bound. Deleting stones also feeds DataStatistics.
 * ChangeRuneStone combines the random delete and random add paths inside one database transaction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

class RuneStoneManager : MonoBehaviour {

	/// <summary>
	/// One candidate for random deletion: a main and sub type pair the player holds, plus how many
	/// to remove from it.
	/// </summary>
	private class RuneStoneInfo {
		public SceneStarType mainType;
		public SceneStarSubType subType;
		public int subCount;
	}

	/// <summary>
	/// Picks the drop table id by the monster's level type. Boss sub-monsters and any other level
	/// type leave attr null, so CheckDrop reports no drop.
	/// </summary>
	public static bool SearchRS(MonsterBase monster)
	{
		RSAttribute attr = null;
		switch(monster.monsterLvlType)
		{
		case MonsterLevelType.eNormal:
			attr = RSAttribute.GetById(GameData.sceneMonsterAttr.rsId);
			break;
		case MonsterLevelType.eElite:
			attr = RSAttribute.GetById(GameData.sceneMonsterAttr.eliteRsId);
			break;
		case MonsterLevelType.eBoss:
			if (!monster.isBossSubMonster) {
				attr = RSAttribute.GetById(GameData.sceneMonsterAttr.bossRsId);
			}
			break;
		}
		return CheckDrop(monster, attr);
	}
	
	protected static bool CheckDrop(MonsterBase monster, RSAttribute attr)
	{
		if (attr != null) {
			// Unless carryover is banned, extraDropRate shrinks the no-drop weight, and a
			// runestoneExtraDropMulti above 1 shrinks it further. For example, extraRate 0.2 and
			// multi 2 give 0.4 times the no-drop base.
			float extraRate = GameData.isBanCarryover ? 0 : GameData.extraDropRate;
			float multi = (1 - extraRate) / GameData.runestoneExtraDropMulti;
			// Worked example: copper 10, silver 5, gold 5 and no-drop 80 with multiplier 1 give a
			// total of 100. The bands are then 0 to 0.1 copper, 0.1 to 0.15 silver and 0.15 to 0.2
			// gold, and rolls above 0.2 drop nothing.
			int totalBase = attr.rsCopperDropBase + attr.rsSliverDropBase + attr.rsGoldDropBase + Mathf.FloorToInt(attr.rsNodropBase * multi);
			SceneStarType type = SceneStarType.eUnknow;
			SceneStarSubType subType = SceneStarSubType.eUnknow;
			// A single roll is tested against cumulative bands, so each tier's chance is its base
			// divided by totalBase.
			float rd = UnityEngine.Random.Range (0f, 1f);
			float rate1, rate2;
			rate1 = (float)attr.rsCopperDropBase / (float)totalBase;
			if (CommonUtils.CheckRate (rd, 0, rate1)) {
				type = SceneStarType.eCopper;
				subType = (SceneStarSubType)UnityEngine.Random.Range(1, 4);
			} else {
				rate2 = (float)attr.rsSliverDropBase / (float)totalBase + rate1;
				if (CommonUtils.CheckRate (rd, rate1, rate2)) {
					type = SceneStarType.eSilver;
					subType = (SceneStarSubType)UnityEngine.Random.Range(1, 4);
				} else {
					float rate3 = (float)attr.rsGoldDropBase / (float)totalBase + rate2;
					if (CommonUtils.CheckRate (rd, rate2, rate3)) {
						type = SceneStarType.eGold;
						subType = (SceneStarSubType)UnityEngine.Random.Range(1, 4);
					}
				}
			}
			// type stays eUnknow when the roll lands in the no-drop band, and then nothing spawns.
			if (type != SceneStarType.eUnknow) {
				DropRuneStone (monster, type, subType);
				return true;
			}
		}
		return false;
	}
	
	public static void DropRuneStone(MonsterBase monster, SceneStarType type, SceneStarSubType subType)
	{
		int row = (int)monster.MatrixPos.x;
		int col = (int)monster.MatrixPos.y;
		GameObject goPrefab = Resources.Load (GameData.GetUIPrefabPath ("rune_stone"), typeof(GameObject)) as GameObject;
		GameObject go = GameObject.Instantiate (goPrefab) as GameObject;
		// The name joins the row and column digits, so row 3, col 5 gives runestone_35.
		go.name = "runestone_" + row.ToString () + col.ToString ();
		// The object is parented under battleLayer2 before localPosition is set, so the grid
		// position is relative to that layer.
		go.transform.parent = GameData.GetLayerByName ("battleLayer2").transform;
		go.transform.localPosition = GridBase.GetPositionInGameScene(row, col);
		go.transform.localScale = Vector3.one;
		
		RuneStoneMono rsMono = go.GetComponent<RuneStoneMono> ();
		rsMono.matrixPos = monster.MatrixPos;
		rsMono.isInScene = true;
		rsMono.type = type;
		rsMono.subType = subType;
		
		// The monster's cell is set to eOccupancyAlone for the spawned stone.
		GridBase.SetOccupancyByType (monster.MatrixPos, GridOccupancyType.eOccupancyAlone);
	}
	
	public static void CheckIsHasRuneStone()
	{
		// The quest condition eHasRuneStone mirrors whether any copper, silver or gold stones are
		// held, and it is only refreshed when this method runs.
		if (UserStarsAttribute.GetStarNumsByMainType (GameData.starList, SceneStarType.eCopper) > 0 || UserStarsAttribute.GetStarNumsByMainType (GameData.starList, SceneStarType.eSilver) > 0 || UserStarsAttribute.GetStarNumsByMainType (GameData.starList, SceneStarType.eGold) > 0)
		{
			GameData.condsMap[QuestEventCondType.eHasRuneStone] = true;		
		}
		else
		{
			GameData.condsMap[QuestEventCondType.eHasRuneStone] = false;		
		}
	}
	
	public static void PickUpRuneStone(SceneStarType mainType, SceneStarSubType subType, int num = 1)
	{
		UserStarsAttribute attr = UserStarsAttribute.GetStarAttrByType (GameData.starList, mainType, subType);
		// A type pair with no entry is ignored without error.
		if (attr != null) {
			attr.starNums += num; 
			attr.UpdateData ();
		}
	}
	
	public static void PickUpRandomRuneStone(SceneStarType mainType, int num = 1)
	{
		for (int i = 0; i< num; i++) {
			SceneStarSubType subType = (SceneStarSubType)UnityEngine.Random.Range(1, 4);
			PickUpRuneStone(mainType, subType);
		}
	}

	public static void PickUpRandomRuneStone(int num = 1)
	{
		for (int i = 0; i< num; i++) {
			float rate = UnityEngine.Random.Range(0f, 1f);
			// Gold gets 15%, silver 30% (0.15 to 0.45) and copper the remaining 55%. Each
			// iteration adds one stone with a random sub type.
			if (rate < 0.15f) {
				PickUpRandomRuneStone(SceneStarType.eGold);
			}
			else if (rate >= 0.15f && rate < 0.45f) {
				PickUpRandomRuneStone(SceneStarType.eSilver);
			}
			else {
				PickUpRandomRuneStone(SceneStarType.eCopper);
			}
		}
	}

	public static bool DeleteRuneStoneByNum(SceneStarType mainType, SceneStarSubType subType, int num)
	{
		UserStarsAttribute attr = UserStarsAttribute.GetStarAttrByType(GameData.starList, mainType, subType);
		// When fewer than num are held, the method returns false and changes nothing.
		if (attr.starNums >= num) {
			attr.starNums -= num;
			attr.UpdateData();
			DataStatistics.data.usedRunestone++;
			int leve = 0;
			switch(mainType)
			{
			case SceneStarType.eGold:
				leve = 3;
				break;
			case SceneStarType.eSilver:
				leve = 2;
				break;
			case SceneStarType.eCopper:
				leve = 1;
				break;
			}
			// The score grows by the current level times the tier weight, so using a gold stone on
			// level 4 adds 12. Any other main type adds 0, and usedRunestone rises by one per call
			// whatever num is.
			DataStatistics.data.runstoneScores += GameData.GetCurrentLevel() * leve;
			return true;
		}
		return false;
	}
	
	public static void DeleteRandomRuneStone(int num = 1)
	{
		List<RuneStoneInfo> infos = new List<RuneStoneInfo> ();
		// Each pass rebuilds the list of held pairs, so a pair emptied by an earlier pass drops
		// out. The pick is uniform over pairs rather than weighted by stone count, and a pass with
		// nothing held does nothing.
		for (int i = 0; i < num; ++i) {
			infos.Clear();
			for(int j = 1; j < 4; ++j) {
				// Main and sub types are enumerated as the integer values 1 to 3.
				SceneStarType mainType = (SceneStarType)j;
				for (int k = 1; k < 4; ++k) {
					SceneStarSubType subType = (SceneStarSubType)k;
					int count = UserStarsAttribute.GetStarNumsBySubType(GameData.starList, mainType, subType);
					if (count > 0) {
						RuneStoneInfo info = new RuneStoneInfo();
						info.mainType = mainType;
						info.subType = subType;
						info.subCount = 1;
						infos.Add(info);
					}
				}
			}
			if (infos.Count > 0) {
				int index = UnityEngine.Random.Range(0, infos.Count);
				RuneStoneInfo attr = infos[index];
				DeleteRuneStoneByNum(attr.mainType, attr.subType, attr.subCount);
			}
		}
	}
	
	public static void DeleteRandomRuneStone(SceneStarType mainType, int num = 1)
	{
		List<RuneStoneInfo> infos = new List<RuneStoneInfo> ();
		// Uses the same per-pass selection as above, limited to the sub types of mainType.
		for (int i = 0; i < num; ++i) {
			infos.Clear();
			for (int k = 1; k < 4; ++k) {
				SceneStarSubType subType = (SceneStarSubType)k;
				int count = UserStarsAttribute.GetStarNumsBySubType(GameData.starList, mainType, subType);
				if (count > 0) {
					RuneStoneInfo info = new RuneStoneInfo();
					info.mainType = mainType;
					info.subType = subType;
					info.subCount = 1;
					infos.Add(info);
				}
			}
			if (infos.Count > 0) {
				int index = UnityEngine.Random.Range(0, infos.Count);
				RuneStoneInfo attr = infos[index];
				DeleteRuneStoneByNum(attr.mainType, attr.subType, attr.subCount);
			}
		}
	}
	
	public static bool CheckRuneStoneEnough(SceneStarType mainType, int num)
	{
		int totalNum = 0;
		// Sums all three sub types, so a num of 0 or less always counts as enough.
		for (int i=1; i<4; i++)
		{
			SceneStarSubType subType = (SceneStarSubType)i;
			int num1 = UserStarsAttribute.GetStarNumsBySubType(GameData.starList, mainType, subType);
			totalNum += num1;
		}
		if (totalNum >= num)
		{
			return true;
		}
		return false;
	}
	
	public static void ChangeRuneStone(SceneStarType fromType, SceneStarType toType, int num = 1)
	{
		// A num of 0 means converting every stone of fromType.
		if (num == 0) {
			num = UserStarsAttribute.GetStarNumsByMainType(GameData.starList, fromType);
		}
		// The random deletes and additions run between BeginTransaction and Commit on the
		// DbManagerEx connection, so writes made through that connection are committed together.
		SqliteTransaction sqlTransaction = DbManagerEx.GetInstance(false).dbConnection.BeginTransaction();
		DeleteRandomRuneStone (fromType, num);
		PickUpRandomRuneStone (toType, num);
		sqlTransaction.Commit();
		sqlTransaction.Dispose();
		// The achievement unlock is attempted on every conversion.
		Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement (AchType.eACH71);
	}
}
