/*
 * Level tasks that react to game events through a shared list. RandomTask.Begin registers a task
 * once in GameData.randomTaskList. The static Send methods walk that list, call the matching hook
 * on each task, then ask IsDone and remove finished tasks. KillAllMonsterTask marks the level
 * cleared and grants rewards. RandomTaskKillAll and RandomTaskKillAll2 show the remaining monster
 * count and heal on completion, and the second also penalizes an unfinished level. RandomTaskPlant
 * places collectible plants and refills magic once all are saved.
 */
using UnityEngine;
using System.Collections.Generic;

//任务/成就
public class KillAllMonsterTask : RandomTask
{
	/// <summary>
	/// Static, so it is shared by every instance; Begin clears it.
	/// </summary>
	public static bool isCompleted = false;

	public KillAllMonsterTask () : base () {

	}

	public override void Begin () {
		base.Begin ();
		isCompleted = false;
		GameData.condsMap [QuestEventCondType.eIsLevelCleared] = false;
	}

	public override bool IsDone () {
		// The boss entry check counts petrified monsters as cleared and runs on every IsDone call,
		// dispatch loops included. Completion itself needs the killed count to equal the total
		// exactly.
		if ((GameData.curLvlKilledMonsterCount + GameData.GetPetrochemicalMonsterCount() >= GameData.curLvlMonsterCount) 
			&& GameData.IsPreBossScene ()) {
			SkillFxManager.ShowBossEntry();
		}
		if (GameData.curLvlKilledMonsterCount == GameData.curLvlMonsterCount) {
			return true;
		}
		return false;
	}
		
	public override void OnMonsterDied (MonsterBase monster) {						
		
		// SendMonsterBeDied calls this hook before it checks IsDone and removes the task, so this
		// block runs once per Begin.
		if (this.IsDone ()) {
			isCompleted = true;
			GameData.condsMap [QuestEventCondType.eIsLevelCleared] = true;
			DataStatistics.data.extraBonus += 10;
			if (SpecialSceneManager.curSpecialScene != null 
				&& SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eWitch) {
				Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH52);
			}

			// In a pre-boss scene the level event and reward window are skipped.
			if (!GameData.IsPreBossScene()) {
				GameData.EventWork ();

				List<BonusAttribute> attrList = GameData.GenerateBonusList();
				CommonTooltip.Instance.ShowDungeonReward (true, attrList);
			}
		}
	}
}

//随机任务		
public class RandomTask  
{
		//开始任务 在此添加到随机任务列表中
		public virtual void Begin ()
		{
			this.AddTask ();
		}
		
		//当任务完成时，返回true
		public virtual bool IsDone ()
		{
			// Returning true here means a plain RandomTask is removed at its first dispatch.
			return true;
		}
		
		//当英雄步进计数加1时
		public virtual void OnStepCount ()
		{
		}
		
		//当怪物死亡时
		public virtual void OnMonsterDied (MonsterBase monster)
		{
		}
		
		//从上个地牢跳转到地牢时
		public virtual void OnLoadNewLevel ()
		{	
		}
		
		//从上个地牢跳转到地牢，并且地牢加载完成后
		public virtual void OnLoadedNewLevel ()
		{	
		}
		
		public void RemoveSelf ()
		{
			GameData.randomTaskList.Remove (this);
		}
		
		public void AddTask ()
		{
			// The Contains check keeps Begin from registering the same task twice.
			if (!GameData.randomTaskList.Contains (this)) {				
				GameData.randomTaskList.Add (this);
			}
		}

		//更新任务提示信息
		public static void UpdateTips (string tip)
		{
			Hero hero = Hero.GetCurHero ();
			
			if (hero) {
				hero.tipsLabel.text = tip;
			}
		}
		
		//发送任务事件
		
		public static void SendStepCount ()
		{
			for (int i = 0; i < GameData.randomTaskList.Count; i++) {
				RandomTask task = GameData.randomTaskList [i];
				task.OnStepCount ();
				if (task.IsDone ()) {
					task.RemoveSelf ();
					// Stepping i back keeps the index on the next task, which moved into slot i
					// after the removal.
					i--;
				}
			}
		}
		
		public static void SendMonsterBeDied (MonsterBase monster)
		{
			for (int i = 0; i < GameData.randomTaskList.Count; i++) {					
				RandomTask task = GameData.randomTaskList [i];
				task.OnMonsterDied (monster);							
				if (task.IsDone ()) {
					task.RemoveSelf ();
					i--;

				}					
			}
		}
	
		public static void SendMonsterPetrochemical (MonsterBase monster)
		{
			for (int i = 0; i < GameData.randomTaskList.Count; i++) {					
				RandomTask task = GameData.randomTaskList [i];
				
				// No hook is called here; only finished tasks are removed. For KillAllMonsterTask,
				// this IsDone call can also trigger the boss entry.
				if (task.IsDone ()) {
					task.RemoveSelf ();
					i--;
					continue;
				}					
			}
		}
		
		public static void SendLoadNewLevel ()
		{
			for (int i = 0; i < GameData.randomTaskList.Count; i++) {
				RandomTask task = GameData.randomTaskList [i];
				
				task.OnLoadNewLevel ();
				if (task.IsDone ()) {
					task.RemoveSelf ();
					i--;
				}
			}
		}
		
		public static void SendLoadedNewLevel ()
		{
			for (int i = 0; i < GameData.randomTaskList.Count; i++) {
				RandomTask task = GameData.randomTaskList [i];
				
				task.OnLoadedNewLevel ();
				if (task.IsDone ()) {
					task.RemoveSelf ();
					i--;
				}
			}
		}
}

//击杀所有怪物
public class RandomTaskKillAll : RandomTask
{		
	public RandomTaskKillAll () : base()
	{
	}
	
	public override void Begin ()
	{
		// The tip shows total minus killed, so 10 monsters with 3 killed shows 7; it is set before
		// the task registers.
		RandomTask.UpdateTips (string.Format(Localization.Get("at_left_monster_count"), 
			GameData.curLvlMonsterCount - GameData.curLvlKilledMonsterCount));
		
		base.Begin ();
	}
	
	public override bool IsDone ()
	{
		if (GameData.curLvlKilledMonsterCount == GameData.curLvlMonsterCount) {
			
			return true;
		}
		return false;
	}
	
	public override void OnMonsterDied (MonsterBase monster)
	{					
		RandomTask.UpdateTips (string.Format(Localization.Get("at_left_monster_count"), 
			GameData.curLvlMonsterCount - GameData.curLvlKilledMonsterCount));
		if (this.IsDone ()) {
			//恢复生命力
			Hero hero = Hero.GetCurHero ();
			// A full heal of 1.0, against the 0.5 in RandomTaskKillAll2.
			hero.RestoreHp (1.0f);
			CommonTooltip.Instance.ShowToast ( Localization.Get("at_kill_all_monster"), 3.0f);
		}
	}
}

//击杀所有怪物2
public class RandomTaskKillAll2 : RandomTask
{		
	public RandomTaskKillAll2 () : base()
	{
	}
	
	public override void Begin ()
	{
		RandomTask.UpdateTips (string.Format(Localization.Get("at_left_monster_count"), 
			GameData.curLvlMonsterCount - GameData.curLvlKilledMonsterCount));
			
		base.Begin ();
	}
	
	public override bool IsDone ()
	{
		if (GameData.curLvlKilledMonsterCount == GameData.curLvlMonsterCount) {
			
			return true;
		}
		return false;
	}
	
	public override void OnLoadedNewLevel ()
	{
		// When the counts show the level unfinished after a new level loads, the hero loses 0.5 hp
		// and 20 magic.
		if (!this.IsDone ()) {
			//怪物数量惩罚
			Hero.GetCurHero ().LoseHp (0.5f);
			//魔法值惩罚
			MagicBltUI.DecreaseVal (20);
			CommonTooltip.Instance.ShowToast (Localization.Get("at_task_not_complete_punish"), 3.0f);
		}
	}
	
	public override void OnMonsterDied (MonsterBase monster)
	{
		RandomTask.UpdateTips (string.Format(Localization.Get("at_left_monster_count"), 
			GameData.curLvlMonsterCount - GameData.curLvlKilledMonsterCount));
		if (this.IsDone ()) {
			//恢复生命力
			Hero hero = Hero.GetCurHero ();
			hero.RestoreHp (0.5f);
			CommonTooltip.Instance.ShowToast (Localization.Get("at_kill_all_monster"), 3.0f);
		}
	}
	
		public void UnInit ()
		{
			RandomTask.UpdateTips (string.Format(Localization.Get("at_left_monster_count"), 
			GameData.curLvlMonsterCount - GameData.curLvlKilledMonsterCount));
			// Refreshes the tip and unregisters the task without completing it.
			this.RemoveSelf ();
		}
}

//杀死所有怪物诅咒奖励菲尼斯之羽
public class RandomTaskPlant : RandomTask
{		
	public int saviorNum = 0;
	public int totalNum = 3;
	
	public RandomTaskPlant () : base()
	{

	}
	
	public override void Begin ()
	{
		RandomTask.UpdateTips (string.Format(Localization.Get("at_collect_feather"), saviorNum, totalNum));	
		List<Vector2> grids = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
		
		// Each of the totalNum picks takes a random free grid. When it has a mask grid, that grid
		// leaves the list and is marked occupied, so two plants never share a cell. A pick without
		// a mask grid places nothing in that round.
		for (int i = 0; i < this.totalNum; i++) {
			int randomIndex = Random.Range (0, grids.Count);
			Vector2 point = grids [randomIndex];
			MaskGrid maskGrid = GridWork.FindMaskGrid (point);
			if(maskGrid != null){
				grids.RemoveAt(randomIndex);
				GridBase.SetOccupancyByType (point, GridOccupancyType.eOccupancyAlone);
				
				//放置物品
				GameObject buffItemRes = Resources.Load (GameData.GetBattlePrefabPath("plant"), typeof(GameObject)) as GameObject;
				GameObject buffItemGo = (GameObject)GameObject.Instantiate (buffItemRes);
				buffItemGo.name = "plant_" + point.x.ToString () + point.y.ToString ();
				buffItemGo.transform.parent = GameData.GetLayerByName ("battleLayer2").transform;
				buffItemGo.transform.localPosition = new Vector3 (maskGrid.transform.localPosition.x, maskGrid.transform.localPosition.y, 0);
				buffItemGo.transform.localScale = Vector3.one;
				// Plants start hidden and are bound to their mask grid with type eSavior.
				buffItemGo.SetActive(false);	
							
				//绑定故事节点
				maskGrid.bindObject = buffItemGo;
				maskGrid.bindType = MaskGridBindType.eSavior;
				Plant plant = buffItemGo.GetComponent <Plant>();
				// This back reference lets a plant report to SaveOnePlant.
				plant.plantTask = this;
			}

		}
		
		base.Begin ();
	}
	
	public override bool IsDone ()
	{		
		if (this.saviorNum == this.totalNum) {			
			return true;
		}
		return false;
	}

	public void SaveOnePlant () {
		this.saviorNum ++;
		RandomTask.UpdateTips (string.Format(Localization.Get("at_collect_feather"), saviorNum, totalNum));
		// The third save with totalNum 3 makes IsDone true and finishes the task.
		if (this.IsDone()){
			SucceedSave();
		}
	}

	void SucceedSave () {
		// Unregisters itself here instead of waiting for a Send loop's IsDone check.
		this.RemoveSelf();
		MagicBltUI.IncreaseValToMax ();
		CommonTooltip.Instance.ShowToast (Localization.Get("at_collect_feather_complete"), 3.0f);
		RandomTask.UpdateTips (string.Empty);
	}
}
