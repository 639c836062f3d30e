/*
 * Drives the battle hotbar. Static members keep two things: the list of slot buttons found in the
 * scene, and a map from skill type to the skill object learned into a slot. Each SkillUI component
 * is one slot, holding its skill, index and lock state. Most static members index btnList, so
 * InitSkillUI must run before them. Learning fills the lowest free unlocked slot through
 * InitSkill, and losing skills goes through ResetSlot, which keeps the map in step. A left click
 * either fires a self-targeted skill at once or stores the slot as the pending selection and opens
 * the direction layer; SetMonster later resolves that selection against the clicked monster.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SkillUI : SkillUIBase
{
	/// <summary>
	/// One-shot pending skill for the isTesting branch of SetMonster, which clears both fields
	/// after a single target attempt.
	/// </summary>
	public static SkillBase curSkill = null;
	public static bool isTesting = false;

	//hotbar skill slot
	protected static List<GameObject> btnList = null;
	/// <summary>
	/// Maps SkillType to the SkillBase learned for it and holds one entry per type, so its Count is
	/// the number of distinct learned types, which the two-skill quest condition reads.
	/// </summary>
	protected static Hashtable skillMap = new Hashtable();
    /// <summary>
    /// Slot whose directional skill is waiting for a target; set by OnLeftClick and cleared by
    /// ClearSelectSkill.
    /// </summary>
    protected static SkillUI currentSkill = null;
    /// <summary>
    /// Mirrors the pending skill's type, so a second click on a slot of the same type cancels the
    /// selection instead of reopening it.
    /// </summary>
    protected static SkillType currentType;

    public int skillIndex;//position in hot bar
    public UISprite lockSprite;//level lock

	bool mIsUnLock = false;
	public bool UnLock{
		get{
			return mIsUnLock;
		}
		// The setter also shows the lock sprite while the slot is locked and hides it once
		// unlocked, so lockSprite must be assigned.
		set{
			mIsUnLock = value;
			lockSprite.gameObject.SetActive(!value);//set lock
		}
	}

	#region public methods
    public static SkillUI GetCurrentSkill()
    {
        return currentSkill;
    }

	/// <summary>
	/// Drops the cached button list so the next InitSkillUI searches the scene again, and forgets
	/// learned skills and any pending selection; the skills themselves are not un-initialised here,
	/// UnInitSkill does that.
	/// </summary>
	public static void Uninit()
	{
		btnList = null;
		skillMap.Clear();
		currentSkill = null;
        currentType = SkillType.eUnknow;
    }

	public static void InitSkillUI()
    {
		//hot bar GameObject
		if(btnList == null)
        {
			// Buttons are looked up once by the names skill_1 to skill_N; missing ones are stored
			// as null so list position always equals slot index, with skill_1 at index 0.
			btnList = new List<GameObject>();
			for(int i = 1;i <= GameMacro.skillSlotNum;i++)
            {
				GameObject btn = GameObject.Find("skill_"+i);
				btnList.Add(btn);
			}
		}

        //reset skill btn
		for(int i = 0;i < btnList.Count;i++)
        {
			GameObject obj = btnList[i];
			if(obj != null)
            {
				UIButton btn = obj.GetComponent<UIButton>();
				// Every found slot goes back to the empty look and loses its skill reference;
				// skillMap is not touched here.
				btn.enabled = false;
				btn.normalSprite = "skill_default";
				btn.tweenTarget.GetComponent<UISprite>().enabled = false;
				SkillUI ui = obj.GetComponent<SkillUI>();
				ui.skill = null;
				ui.skillIndex = i;
				// Slots below the hero's unlock count open and the rest lock: with an unlock count
				// of 3, indices 0 to 2 are unlocked.
				if(i < Hero.GetCurHero().GetSkillSlotUnLockNum())
                {
					ui.UnLock = true;
				}
                else
                {
					ui.UnLock = false;
				}
			}
		}
	}

	/// <summary>
	/// Returns the lowest-index slot that is unlocked and empty, or null when every unlocked slot
	/// is filled.
	/// </summary>
	public static GameObject GetUsableSlot()
    {
		for(int i = 0;i < btnList.Count;i++)
        {
			GameObject obj = btnList[i];
			SkillUI ui = obj.GetComponent<SkillUI>();
			if(ui != null && ui.skill == null && ui.UnLock)
            {
				return obj;
			}
		}
		return null;
	}

	public static SkillUI GetSkillAtIndex(int index)
    {
		// Returns null only when index is past the end of the list.
		if(index < btnList.Count)
        {
			SkillUI ui1 = btnList[index].GetComponent<SkillUI>();
			return ui1;
		}
        return null;
    }
	
	/// <summary>
	/// Like GetSkillAtIndex, but the slot must also hold a skill and be unlocked.
	/// </summary>
	public static SkillUI GetUseableSkillAtIndex(int index)
    {
		if(index < btnList.Count)
        {
			SkillUI ui = btnList[index].GetComponent<SkillUI>();
			if(ui != null && ui.skill != null && ui.UnLock)
            {
				return ui;
			}
		}
		return null;
	}

	public static int GetLearnedSkillCount()
	{
		return skillMap.Count;
	}

	public static void ResetSlot(int index)
	{
		GameObject obj = btnList[index];
		UIButton btn = obj.GetComponent<UIButton>();
		btn.enabled = false;
		btn.normalSprite = "skill_default";
		btn.tweenTarget.GetComponent<UISprite>().enabled = false;
		SkillUI ui = obj.GetComponent<SkillUI>();
		if(ui != null && ui.skill != null)
        {
			// The map entry is removed by the slot skill's type before the reference is cleared,
			// since the type is read from that skill.
			SkillType type = ((HeroSkillAttribute)ui.skill.attr).skillType;//type
			skillMap.Remove(type);
            //compatible with previous logic
            ui.skill.Forget();
            ui.skill = null;
            // A count of 0 hides the round counter, and the disabled overlay is hidden too, so the
            // slot looks empty.
            ui.SetCount(0, 1);
            ui.disableSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// end of sublevel, unlock next skill
    /// </summary>
	public static void UnLockSlotByHeroLevel()
	{
		// Recomputes every slot's lock from the hero's current unlock count; unlike InitSkillUI it
		// leaves skills and sprites untouched and reads every list entry without a null check.
		for(int i = 0;i < btnList.Count;i++)
		{
			SkillUI ui = btnList[i].GetComponent<SkillUI>();
			if(i < Hero.GetCurHero().GetSkillSlotUnLockNum())
			{
				ui.UnLock = true;
			}
			else
			{
				ui.UnLock = false;
			}
		}
	}
	#endregion

    //init a skill btn
    protected static void InitSkill(GameObject skillBtn, HeroSkillAttribute skillAttr)
    {
        if (skillBtn)
        {
            SkillUI ui = skillBtn.GetComponent<SkillUI>();
            // The factory builds a fresh skill for the type; when it returns null the slot's skill
            // stays null and the button keeps its empty look.
            ui.skill = HeroSkillFactory.GenerateByType(skillAttr.skillType);
            if (ui.skill != null)
            {
                //init skill
                ui.skill.skillIndex = ui.skillIndex;
                // Just above, the skill takes this slot's index, which SkillHotKey matches on, and
                // below it keeps a reference back to this slot.
                ui.skill.SetSkillAttr(skillAttr);
                ui.skill.SetOwner(Hero.GetCurHero());
                ui.skill.isRoot = true;
                ui.skill.skillUI = ui;
                //disable sprite
                ui.disableSprite.gameObject.SetActive(!SkillPanel.mInstance.IsSkillEnable());
                //ui
                UIButton btn = skillBtn.GetComponent<UIButton>();
                // The button takes the skill's sprites, with hover and pressed sharing one image.
                btn.enabled = true;
                btn.normalSprite = skillAttr.NormalSprite;
                btn.hoverSprite = btn.pressedSprite = skillAttr.HoverSprite;
                btn.disabledSprite = skillAttr.DisableSprite;
                btn.tweenTarget.GetComponent<UISprite>().enabled = true;
                //map
                if (!skillMap.ContainsKey(skillAttr.skillType))
                {
                    // A second slot with an already mapped type still gets its skill, but the map
                    // keeps the first one.
                    skillMap.Add(skillAttr.skillType, ui.skill);
                }
            }
        }
    }

    //put the hero's first skill into the first slot
    public static void CheckDefaultSkill()
    {
        // Puts the hero's first skill list entry straight into slot 0, without checking that
        // slot's lock or whether it is already filled.
        Hero hero = Hero.GetCurHero();
        if (hero == null)
        {
            return;
        }
        //attack is index 0
        if (hero.skillList.Count > 0)
        {
            GameObject btn = btnList[0];
            HeroSkillAttribute attr = (HeroSkillAttribute)hero.skillList[0];
            if (btn != null && attr != null && attr.skillType != SkillType.eUnknow
                && attr.IsCanBeLearned())
            {
                InitSkill(btn, attr);
                // One eIdle release state is appended per learned skill; OnLeftClick indexes this
                // list by skillIndex.
                hero.skillReleaseStateList.Add(SkillReleaseState.eIdle);
            }
        }
    }

	public static bool IsSkillLearned(SkillType type)
	{
		return skillMap.ContainsKey (type);
	}

	public static void LearnSkill(HeroSkillAttribute skillAttr,bool isForce=false)
	{
		// The skill goes into the lowest free unlocked slot; with none free, nothing is learned.
		GameObject obj = GetUsableSlot();
        if (obj != null && skillAttr != null && skillAttr.skillType != SkillType.eUnknow)
        {
            // isForce skips only IsCanBeLearned; the slot, null and type checks still apply.
            if (isForce || skillAttr.IsCanBeLearned())
            {
                InitSkill(obj, skillAttr);
                Hero.GetCurHero().skillReleaseStateList.Add(SkillReleaseState.eIdle);
            }
        }
        // The quest flag is re-evaluated even when nothing was learned, and turns on once two
        // distinct types are mapped.
        if(GetLearnedSkillCount() >= 2)
        {
            GameData.condsMap[QuestEventCondType.eLearnedManySkill] = true;
        }
    }

	public static void LoseRandomSkill(int num = 1)
	{
		// Candidates are all occupied hotbar slots; locked slots holding a skill count too.
		List<SkillUI> mList = new List<SkillUI>();
		//hot bar
		for(int i = 0; i < GameMacro.skillSlotNum;i++)
		{
			GameObject obj = btnList[i];
			SkillUI ui = obj.GetComponent<SkillUI>();
			if(ui != null && ui.skill != null)
			{
                mList.Add(ui);
            }
            
        }

        if (mList.Count > 0)
        {
            for (int i = 0; i < num; i++)
            {
                //rand delete
                int rand = UnityEngine.Random.Range(0, mList.Count);
                SkillUI item = (SkillUI)mList[rand];
                ResetSlot(item.skillIndex);
                mList.Remove(item);
                if (mList.Count <= 0)
                {
                    break;
                }
            }

        }
        // This only turns the flag off, once fewer than two types remain; it is never turned on
        // here.
        if (GetLearnedSkillCount() < 2)
        {
            GameData.condsMap[QuestEventCondType.eLearnedManySkill] = false;
        }
    }

    //lose all skill
	public static void LoseAllSkill()
    {
        for (int i = 0; i < GameMacro.skillSlotNum; i++)
        {
            GameObject obj = btnList[i];
            SkillUI ui = obj.GetComponent<SkillUI>();
            if (ui != null && ui.skill != null)
            {
                // ResetSlot clears both the slot and the map entry for its skill's type.
                ResetSlot(ui.skillIndex);
            }
        }
        if (GetLearnedSkillCount() < 2)
        {
            GameData.condsMap[QuestEventCondType.eLearnedManySkill] = false;
        }
    }

    //touch
    public override void OnLeftClick()
    {
        //outside tutorial, no level yet
        if (GameData.curSceneType != SceneType.eTutorial && GameData.GetCurrentLevel() <= 0)
        {
            return;
        }
        //direction layer active
        if (GameData.IsDirectionLayerActiving())
        {
            // While a target is being chosen, any slot click only cancels that selection.
            GameData.ClearDirectionLayer();
            return;
        }

        Hero hero = Hero.GetCurHero();
        // Clicks are refused when there is no hero, when the skill can't be cast now, or when the
        // hotbar is disabled through SkillUIBase.SetSkillEnable; a locked slot also shows its
        // unlock level in a toast.
        if (hero == null || !SkillBase.CheckIsMagicEnable(hero, skill, true)
            || !UIBase.isEnable)//abnormal operation
        {
            //lock skill btn, prompt
            if (!UnLock)
            {
                CommonTooltip.Instance.ShowToast(
                    string.Format(Localization.Get("at_reach_level_to_unlock_skill_bar"), hero.skillbarUnLockLevel[skillIndex])
                    , 3.0f, false);
            }
            return;
        }

        //waiting
        hero.skillReleaseStateList[skillIndex] = SkillReleaseState.eWaitForSetTarget;
        //self only
        if (skill.isTargetSelf)
        {
            // A self-targeted skill fires at once unless it is already active, and EventWork runs
            // even when the trigger check fails.
            if(!skill.CheckActive())
            {
                SkillUIBase.actionObj = skill.owner;
                if (skill.CheckIsTrigger(hero))
                {
                    skill.SetTarget(hero);
                    SkillUI.currentType = SkillType.eUnknow;
                }
                GameData.EventWork();
            }
        }
        else
        {
            //judge current skill type
            if(SkillUI.currentType == ((HeroSkillAttribute)skill.attr).skillType)
            {
                //in case select nothing
                SkillUI.ClearSelectSkill();
                //cancel attack
                hero.skillReleaseStateList[skillIndex] = SkillReleaseState.eIdle;
            }
            else
            {
                //select monster
                List<Monster> mList = skill.CheckAvailableMonster();
                //save current skill type
                SkillUI.currentType = ((HeroSkillAttribute)skill.attr).skillType;
                // Storing both type and slot lets SetMonster use this slot's skill and lets a
                // repeat click on the same type cancel; the direction layer then waits for a
                // monster pick.
                SkillUI.currentSkill = this;
                GameData.GetDirectionalSkillLayer().BeginDirection(mList, "battleLayer2", DirectionLayerSkillType.eSkill);
            }
        }
    }

    //touch right
    public override void OnRightClick()
    {
        // Right-click also cancels a pending target selection first, without showing the tip.
        if (GameData.IsDirectionLayerActiving())
        {
            GameData.ClearDirectionLayer();
            return;
        }
        if (skill != null && skill.attr != null)
        {
            // The tip shows the skill detail followed by its cost on a new line wrapped in color
            // markup.
            CommonTooltip.Instance.ShowSkillTip(true, skill.attr.skillName, skill.attr.skillDetail + "\n[ffb30e]" + skill.attr.GetSkillCost() + "[-]", skill.attr.NormalSprite, false,skillIndex);
        }
    }

    //clear
    public static void ClearSkillRound()
    {
        // Resets the round state of every skill currently in skillMap.
        foreach (SkillBase skill in skillMap.Values)
        {
            if (skill != null)
            {
                skill.ResetRound();

            }
        }
    }

	public static void UnInitSkill()
	{
		foreach(SkillBase skill in skillMap.Values)
		{
			if(skill != null)
			{
				// Un-initialises each mapped skill but leaves the map filled; Uninit clears it.
				skill.DoUnInit();
			}
		}
	}

    //btn control
	public static void SkillHotKey(int index)
	{
        //from 0
        index--;
        // Hotkeys are 1-based: key 1 becomes index 0 and clicks the mapped skill whose skillIndex
        // is 0. The click goes through OnClick, so its backpack and round guards apply.
        foreach (SkillBase skill in skillMap.Values)
        {
            if(skill.skillIndex == index)
            {
                SkillUI ui = (SkillUI)skill.skillUI;
                ui.OnClick();
            }
        }
    }

	//select monster, click
	public static void ClearSelectSkill()
    {
        //clear current
		currentType = SkillType.eUnknow;
		currentSkill = null;
        // Ending the direction layer closes the target picker opened by OnLeftClick.
        GameData.GetDirectionalSkillLayer().EndDirection();
    }

    //direction
    public static bool SetMonster(Monster monster)
    {
        //nothing
        if(monster == null)
        {
            // Returns false when the monster is null or a skill was triggered on it, and true in
            // every other case, including a dropped selection.
            ClearSelectSkill();
            return false;
        }
        
        //sheep can't attack
        if(monster.IsHasDebuffState(ActorDebuffState.eSheep) && currentType == SkillType.eSheep)
        {
            // A monster already under the sheep debuff can't be picked for the sheep skill again,
            // so the pick is dropped.
            ClearSelectSkill();
            return true;
        }

        // The test branch uses curSkill instead of a slot and clears both statics after one
        // attempt, whatever its result.
        if(isTesting)
        {
            bool result = false;
            if (curSkill.CheckIsTrigger(monster))
            {
                curSkill.SetTarget(monster);
                GameData.EventWork();
                ClearSelectSkill();
                result = false;
            }
            else
            {
                ClearSelectSkill();
                result = true;
            }
            //temp
            curSkill = null;
            isTesting = false;
            return result;
        }
        else
        {
            //must, in case abnormal
            if (currentSkill != null)
            {
                // actionObj records the monster for scroll tips before the trigger check.
                SkillUIBase.actionObj = monster;
                bool result = false;
                if (currentSkill.skill.CheckIsTrigger(monster))
                {
                    currentSkill.skill.SetTarget(monster);
                    GameData.EventWork();
                    ClearSelectSkill();
                    result = false;
                }
                else
                {
                    ClearSelectSkill();
                    result = true;
                }
                // If the pointer still rests on the monster after the selection is cleared, its
                // hover handling runs again.
                if (UICamera.hoveredObject == monster.gameObject)
                {
                    //monster appear onmousehover again
                    monster.OnCursorOn();
                }
                return result;
            }
            else
            {
                // With no pending slot the picker is simply closed.
                ClearSelectSkill();
            }
            return true;
        }
        
    }

    public static List<SkillType> GetTypesList()
    {
        List<SkillType> list = new List<SkillType>();
        // Collects, in slot order, the types of skills on active slot objects; inactive, missing
        // or empty slots are skipped.
        for (int i = 0; i < btnList.Count; i++)
        {
            GameObject btn = btnList[i];
            if (btn != null && btn.activeSelf)
            {
                SkillUI ui = btn.GetComponent<SkillUI>();
                if (ui != null && ui.skill != null)
                {
                    HeroSkillAttribute attr = (HeroSkillAttribute)ui.skill.attr;
                    if (attr != null)
                    {
                        list.Add(attr.skillType);
                    }
                }
            }
        }
        return list;
    }
}
