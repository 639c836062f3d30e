/*
 * Keeps the fixed list of prop slots and moves props into and out of them. Slots register by index
 * through AddPropSlot, which creates propList with GameMacro.propSlotNum nulls on first use. A
 * slot's active state marks whether it holds a prop, so an inactive registered slot is free.
 * Adding a prop sets the PropUI's type and attribute, calls Init and syncs leftCount, sprite and
 * cost color. Losing a prop only deactivates its slot, and ReplaceProp shifts every prop one slot
 * up and returns the one pushed out.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropUIManager
{
		public static List<GameObject> propList;
		
		public static void AddPropSlot (int index, GameObject slot)
		{
			if (propList == null) {
				propList = new List<GameObject> ();
				for (int i = 0; i < GameMacro.propSlotNum; i++) {					
					propList.Add(null);
				}
				
			}
			// index has to be below propSlotNum, the size the list is created with.
			propList [index] = slot;
		}
		
		//获取一个空置的prop插槽
		public static GameObject GetPropSlot ()
		{
			// Returns the lowest-index registered slot that is inactive, or null when every slot
			// is full or unregistered.
			for (int i = 0; i < GameMacro.propSlotNum; i++) {
				GameObject prop = propList [i];
				if (prop != null && !prop.activeSelf) {
						return prop;
				}
			}
			return null;
		}
		
		//根据index获取prop插槽
		public static GameObject GetPropSlotAtIndex (int index)
		{
			if (index >= GameMacro.propSlotNum) {
				return null;
			}

			GameObject prop = propList [index];
			return prop;
		}
		
		//根据index获取塞满的prop插槽
		public static PropUI GetUseablePropAtIndex (int index)
		{
			if (index >= GameMacro.propSlotNum) {
				return null;
			}
			GameObject prop = propList [index];
			if (prop != null && prop.activeSelf) {
				return prop.GetComponent<PropUI> ();
			}
			return null;
		}
		
		public static List<PropType> GetPropsTypeList ()
		{
			List<PropType> typeList = new List<PropType> ();
			for (int i = 0; i < GameMacro.propSlotNum; i++) {
				GameObject prop = propList [i];
				if (prop != null && prop.activeSelf) {
					PropUI propUI = prop.GetComponent<PropUI> ();
					typeList.Add (propUI.propType);
				}
			}
			return typeList;
		}
		
		public static int GetPropNum ()
		{
			int num = 0;
			for (int i = 0; i < GameMacro.propSlotNum; i++) {
				GameObject prop = propList [i];
				if (prop != null && prop.activeSelf) {
					num++;
				}
			}
			return num;
		}
		
		//给一个空置prop插槽添加prop
		public static bool AddProp (PropAttribute propAttr, int leftCount = 0)
		{
			GameObject propSlot = GetPropSlot ();
			if (propSlot == null || propAttr == null) {
				return false;
			}
			PropUI prop = propSlot.GetComponent<PropUI> ();

			return AddPropAtIndex (propAttr, prop.propIndex, leftCount);
		}
		
		//给一个任意prop插槽添加prop

		public static bool AddPropAtIndex (PropAttribute propAttr, int index, int leftCount = 0)
		{

			PropUI prop = GetPropSlotAtIndex (index).GetComponent<PropUI> ();

			if (prop != null) {
				prop.propType = propAttr.type;
				prop.propAttr = propAttr;				
				prop.Init ();
				// A positive leftCount restores a saved use count on both the skill and the
				// attribute; 0 copies the fresh skill's default count into the attribute.
				if (leftCount > 0) {
					prop.GetPropSkill().SetLeftUseCount(leftCount);
					prop.propAttr.leftCount = leftCount;
				} else {
					prop.propAttr.leftCount = prop.GetPropSkill ().GetLeftUseCount ();
				}
				
				prop.sprite.spriteName = propAttr.spriteName;
				prop.CheckSoulEnough ();
			}
			// Activating the slot marks it as occupied for every query in this class.
			prop.gameObject.SetActive (true);			
			return true;
		}
		
		//替换一个prop插槽中的prop
		public static bool ChangePropAt (PropAttribute propAttr, int index)
		{
			// Unlike AddPropAtIndex, this leaves the use count as Init sets it and does not write
			// it to the attribute.
			if (index >= propList.Count) {
				return false;
			}

			GameObject propSlot = propList [index];
			if (propSlot == null || propAttr == null) {
				return false;
			}
			PropUI prop = propSlot.GetComponent<PropUI> ();
			if (prop != null) {
				prop.propType = propAttr.type;
				prop.propAttr = propAttr;

				Debug.Log ("prop =>" + propAttr.type.ToString ());
				prop.Init ();

				prop.sprite.spriteName = propAttr.spriteName;
				prop.CheckSoulEnough ();
			}
			propSlot.SetActive (true);
			return true;
		}
	
		//随机拾取道具
		public static void PickUpRandomProp (int num = 1)
		{
			List<PropAttribute> candidateList = new List<PropAttribute> ();
			foreach (PropAttribute attr in GameData.propMap.Values) {
				if (attr.canDrop) {
					candidateList.Add (attr);
				}
			}
			
			if (candidateList.Count > 0) {
				// Each picked attribute leaves the candidate list, so one call adds no duplicates;
				// num 3 with 2 candidates adds at most 2. AddProp's result is not checked, so a
				// pick with no free slot is not added.
				for (var i = 0; i < num; i++) {
					int randomIndex = Random.Range (0, candidateList.Count);
					PropAttribute attr = candidateList [randomIndex];
					PropUIManager.AddProp (attr, 0);
					candidateList.Remove (attr);
					if (candidateList.Count <= 0) {
						break;
					}
				}
			}
		}
		
		//随机失去道具
		public static void LoseRandomProp (int num = 1)
		{
			List<GameObject> candidateList = new List<GameObject> ();
			//加入列表
			for (int i = 0; i < GameMacro.propSlotNum; i++) {
				GameObject prop = propList [i];
				if (prop != null && prop.activeSelf) {
					candidateList.Add (prop);
				}
			}
			
			if (candidateList.Count > 0) {
				// Each chosen slot leaves the candidate list, so distinct slots are emptied; a num
				// larger than the number of held props empties them all.
				for (var i = 0; i < num; i++) {
					int randomIndex = Random.Range (0, candidateList.Count);
					GameObject prop = candidateList [randomIndex];
					prop.SetActive (false);
					candidateList.Remove (prop);
					if (candidateList.Count <= 0) {
						break;
					}
				}
			}
		}
		
		//清空随身附魔道具
		public static void LoseAllProp ()
		{
			for (int i = 0; i < GameMacro.propSlotNum; i++) {
				GameObject prop = propList [i];
				if (prop != null && prop.activeSelf) {
					prop.SetActive (false);
				}
			}
		}

    protected static PropAttribute GetPropAttr(GameObject propSlot){
        if(propSlot == null){
            return null;
        }
        PropUI prop = propSlot.GetComponent <PropUI>();
        if(prop != null){
            return prop.propAttr;
        }
        return null;
    }

    protected static PropUI GetPropUI(GameObject propSlot){
        if(propSlot == null){
            return null;
        }
        return propSlot.GetComponent <PropUI>();
    }

    /// <summary>
    /// Every slot must be registered and hold a prop with a skill, since the lookups below are used
    /// without null checks.
    /// </summary>
    public static PropAttribute ReplaceProp(PropAttribute propAttr){

        PropAttribute lastProp = GetPropAttr(propList[GameMacro.propSlotNum -1]);
        PropUI propUI = GetPropUI(propList[GameMacro.propSlotNum - 1]);

        // Saves the pushed-out prop's remaining uses on its attribute so the caller can restore it
        // later.
        lastProp.leftCount = propUI.GetPropSkill().GetLeftUseCount();

        //替换第一个道具
        for(var i = GameMacro.propSlotNum - 1; i >= 1; i--){
            PropUI currentProp = GetPropUI(propList[i]);
            PropUI prevProp = GetPropUI(propList[i - 1]);

            currentProp.propType = prevProp.propType;
            currentProp.propAttr = prevProp.propAttr;

            currentProp.Init ();
            currentProp.GetPropSkill().SetLeftUseCount(prevProp.GetPropSkill().GetLeftUseCount());

            currentProp.sprite.spriteName = currentProp.propAttr.spriteName;
            currentProp.CheckSoulEnough ();
        }

        PropUI firstProp = GetPropUI(propList[0]);

        firstProp.propType = propAttr.type;
        firstProp.propAttr = propAttr;

        firstProp.Init ();
        // The new prop's use count comes from its attribute's leftCount, such as one saved by an
        // earlier call of this method.
        firstProp.GetPropSkill().SetLeftUseCount(firstProp.propAttr.leftCount);

        firstProp.sprite.spriteName = propAttr.spriteName;
        firstProp.CheckSoulEnough ();

        return lastProp;
    }
		
    //获取基本属性（不含附加词缀） 
	public static List<PropAttribute> GetPropList ()
	{
		// This local list hides the static field, so the loop names PropUIManager.propList
		// explicitly; results follow slot order.
		List<PropAttribute> propList = new List<PropAttribute> ();
		foreach (GameObject prop in PropUIManager.propList) {
			if (prop != null && prop.activeSelf) {
                propList.Add (GetPropAttr (prop));
			}
		}
		return propList;
	}
}
