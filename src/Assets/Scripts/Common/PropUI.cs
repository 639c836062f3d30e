/*
 * Backs one prop slot button in the battle UI, plus static state for a prop that is waiting for a
 * target. Each slot registers itself with PropUIManager in Awake and starts hidden, and Init
 * builds the skill for the assigned PropAttribute. A click either applies the skill at once, for
 * self or all targets, or stores it in currentSkill and currentObj and opens the directional
 * layer. SetMonster, SetGrid and SetBallista then receive the picked target. Each returns false
 * when the selection ends, through a null target or an accepted one, and true while the prop still
 * waits.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropUI : MonoBehaviour {
	public int propIndex;
	public PropType propType;
	public PropAttribute propAttr;
	public UISprite sprite;
	protected PropSkillBase propSkill;
	/// <summary>
	/// Shared by all slots, so only one prop can wait for a target at a time; ClearSelectProp and
	/// Uninit reset both fields.
	/// </summary>
	protected static PropSkillBase currentSkill;
	protected static GameObject currentObj;
	
	public static PropSkillBase GetCurrentSkill () {
		return currentSkill;
	}

	public static PropUI GetCurrentProp () {
		if (currentObj == null) {
			return null;
		}
		return currentObj.GetComponent<PropUI> ();
	}

	public PropSkillBase GetPropSkill () {
		return this.propSkill;
	}
	
	void Awake () {
		PropUIManager.AddPropSlot (propIndex, gameObject);
		gameObject.SetActive (false);
	}
	
	public void CheckSoulEnough () {
		// The slot shows full color only when it holds a non-empty prop whose full cost is within
		// the current magic value; otherwise it is drawn dark grey.
		if (this.propAttr != null && this.propAttr.type != PropType.eEmpty && this.propAttr.GetFullCost () <= MagicBltUI.MagicVal ()) {
			this.sprite.color = Color.white;
		} else {
			this.sprite.color = new Color (0.125f, 0.125f, 0.125f);
		}
	}

	void OnLongPress () {
		OnRightClick ();
	}
			
	public static void Uninit () {
		currentObj = null;
		currentSkill = null;
	}
			
 	public void OnLeftClick () {
		// Outside the tutorial, clicks are ignored before level 1 or when there is no skill; in
		// any scene they are ignored while the backpack is open.
		if ((GameData.curSceneType != SceneType.eTutorial && (GameData.GetCurrentLevel () <= 0 || this.propSkill == null) ||  
			(BackpackInit.GetInstance () != null && BackpackInit.GetInstance ().isOpen))) {
			return;
		}
			
		// str starts as the general refusal text, and CheckIsTrigger can replace it with a
		// specific reason before the toast shows.
		string str = Localization.Get ("ppc_can_not_use_prop");
		if (!this.propSkill.CheckIsTrigger (ref str)) {
			CommonTooltip.Instance.ShowToast (str, 3.0f, false);
			Singleton2Mono<AudioManager>.GetInstance ().PlayWrong ();
			return;
		}
			
		// Self and all-target props take effect here. Every other kind waits for a pick on the
		// directional layer, each with its own candidate list and layer.
		if (this.propSkill.isTargetSelf) {
			this.propSkill.SetTarget (this.propSkill.owner);
			GameData.usedPropBefore = true;
		} else if (this.propSkill.isTargetAll) {
			this.propSkill.SetTarget (null);
			GameData.usedPropBefore = true;
		} else if (this.propSkill.isTargetGrid) {
			currentSkill = this.propSkill;
			currentObj = this.gameObject;
			GameData.GetDirectionalSkillLayer ().BeginDirection (TileGrid.GetUsableTileGridList (), "battleLayer0", DirectionLayerSkillType.eProp);
		} else if (this.propSkill.isTargetForgeGrid) {
			currentSkill = this.propSkill;
			currentObj = this.gameObject;
			GameData.GetDirectionalSkillLayer ().BeginDirection (GridWork.GetBlockAndMaskGridList (), "battleLayer0", DirectionLayerSkillType.eProp);
		} else if (this.propSkill.isTargetAuxliary) {
			currentSkill = this.propSkill;
			currentObj = this.gameObject;
			GameData.GetDirectionalSkillLayer ().BeginDirection (this.propSkill.GetDirectionTargets (), "battleLayer1", DirectionLayerSkillType.eProp);
		} else {
			List<Monster> monsterList = this.propSkill.CheckAvailableMonster ();
			currentSkill = this.propSkill;
			currentObj = this.gameObject;
			GameData.GetDirectionalSkillLayer ().BeginDirection (monsterList, "battleLayer2", DirectionLayerSkillType.eProp);
		}
	}
	
	public void OnRightClick () {
		bool isShow = false;
		if (BackpackInit.GetInstance () == null) {
			isShow = true;
		} else if (!BackpackInit.GetInstance ().isOpen || (BackpackInit.GetInstance ().isOpen && BackpackInit.GetInstance ().type == BackpackType.ePropShop)) {
			isShow = true;
		} else {
			isShow = false;
		}
		if (isShow) {
			CommonTooltip.Instance.ShowPropTip (true, this.propAttr, true, this.propIndex, this.propSkill.GetLeftUseCount ());
		}
    }

    public void OnClick () {        
		Debug.Log ("click");
        // Clicks wait until both hero and monster rounds are done; a click during targeting
        // cancels the targeting instead of using a prop.
        if(!Hero.isRoundCompleted || !MonsterBase.isRoundCompleted){
            return;
        }
		if (GameData.IsDirectionLayerActiving ()) {
			GameData.ClearDirectionLayer();
		} else if (Input.GetMouseButtonUp (1)) {
			OnRightClick ();	
		} else {			
			OnLeftClick ();
		}
	}
	
	public void Init () {
		this.propSkill = PropSkillFactory.GenerateByType (this.propAttr.type);
		if(this.propSkill != null) {
			this.propSkill.btnObj = this;
			this.propSkill.SetSkillAttr (this.propAttr);
			this.propSkill.SetOwner (Hero.GetCurHero ());
		}
	}
		
	public static bool SetBallista (BallistaAuxiliary ballista) {
		if (ballista == null) {
			ClearSelectProp ();
			return false;
		}

		if (currentSkill != null) {			
			bool isSucceed = true;
			ResetBallistaSkill skill = currentSkill as ResetBallistaSkill;
			
			// The pending skill is read as a ResetBallistaSkill. An accepted ballista ends the
			// selection and returns false; a refused one keeps the prop pending and returns true.
			if (skill.SeBallistatTarget (ballista)) {
				ClearSelectProp ();
				GameData.usedPropBefore = true;
				isSucceed = false;
			}
			
			if (UICamera.hoveredObject == ballista.gameObject) {
				ballista.OnCursorOn ();
			}
			
			return isSucceed;
		}
        return true;
	}
	
	public static bool SetMonster (Monster monster) {
		if (monster == null) {
			ClearSelectProp ();
			return false;
		}
		
		if (currentSkill != null) {
			
			bool isSucceed = true;
			// An accepted monster ends the selection and returns false. A refused one returns
			// true, and the hover state is redrawn when the cursor is still on the monster.
			if (currentSkill.SetTarget (monster)) {
				ClearSelectProp ();
				GameData.usedPropBefore = true;
				isSucceed = false;
			}
			
			if (UICamera.hoveredObject == monster.gameObject) {
				monster.OnCursorOn ();
			}
			
			return isSucceed;
		}
        return true;
	}

	public static bool SetGrid (GridBase grid) {
		if (grid == null) {
			ClearSelectProp ();
			return false;
		}
		if (currentSkill != null) {
			// Same return rule as SetMonster, but with no hover refresh.
			if (currentSkill.SetGrid (grid)) {
				ClearSelectProp ();
				GameData.usedPropBefore = true;
				return false;
			}
		}
        return true;
	}
	
	public static void ClearSelectProp () {
		currentSkill = null;
		GameData.GetDirectionalSkillLayer ().EndDirection ();
		currentObj = null;
	}

	public static void PropHotKey (int index) {
		// Hotkeys are 1-based, so key 1 selects propIndex 0. Pressing the key of the prop already
		// pending only cancels it.
		index = index - 1;
		foreach (GameObject go in PropUIManager.propList) {
			if (go == null || !go.activeSelf) {
				continue;
			}
			PropUI prop = go.GetComponent <PropUI>();
			if (prop.propIndex == index) {
				if (prop.propSkill != currentSkill) {
					ClearSelectProp ();
					prop.OnClick ();
				} else {
					ClearSelectProp ();
				}
				
			}
		}
	}
}
