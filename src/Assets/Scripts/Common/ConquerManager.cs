/*
 * Spawns at most one locked conquer pickup on the grid and unlocks conquers by type. PreGenerate
 * is guarded by the static isDroped flag. It rolls each locked conquer for the current level in
 * list order and hands the first that passes its drop rate to GenerateConquer. GenerateConquer
 * places a conquer prefab on a free single-occupancy grid. UnlockByType unlocks a conquer only
 * when its game and scene modes match the current ones or are eNone.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConquerManager {
	/// <summary>
	/// Once this is true, PreGenerate does nothing until other code resets it.
	/// </summary>
	public static bool isDroped = false;

	public static void PreGenerate() {
		if (ConquerManager.isDroped) {
			return;
		}
		List<ConquerAttribute> lockedList = ConquerAttribute.GetLockedListByLevel(GameData.conquerBaseMap, GameData.GetCurrentLevel());
		if(CommonUtils.IsListValid(lockedList)){
			for(var i = 0; i < lockedList.Count; i ++){
				ConquerAttribute conquer = lockedList[i];
				if(CommonUtils.CheckRate(conquer.dropRate)){
					GenerateConquer(conquer);	
					// The flag is set after GenerateConquer returns, whether or not a free grid
					// was found.
					ConquerManager.isDroped = true;				
					break;
				}
			}
		}
	}

	public static void GenerateConquer(ConquerAttribute conquer){
		List<Vector2> grids = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
		if(!CommonUtils.IsListValid<Vector2>(grids)){
			return;
		}
		ElementInfo info = HelpBehavior.GenerateInstance(grids, GameData.GetBattlePrefabPath("conquer"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
		if(info != null){
            info.maskGrid.bindType = MaskGridBindType.eConquer;
			ConquerItem conquerObj = info.objInst.GetComponent<ConquerItem>();
			if(conquerObj != null){
				// Type and sprite go onto the ConquerItem here; its Start reads its attribute from
				// the map by this type.
				conquerObj.MatrixPos = info.matrixPos;
				conquerObj.type = conquer.type;
				UISprite sprite = conquerObj.sprite;
				if(sprite != null){
					sprite.spriteName = conquer.spriteName;
				}
			}
			DMSystem.debugStr += "Conquer =>" + conquer.name + "\n";
		}
	}

	public static void UnlockByType(ConquerType type) {
		ConquerAttribute conquer = GameData.conquerBaseMap[type];
		if( conquer != null && !conquer.isUnlock){
			if(conquer.gameMode == GameData.gameMode || conquer.gameMode == GameMode.eNone){
				if(conquer.sceneMode == GameData.sceneMode || conquer.sceneMode == SceneMode.eNone){
					conquer.Change2Unlock(true);
				}
			}
		}
	}
}
