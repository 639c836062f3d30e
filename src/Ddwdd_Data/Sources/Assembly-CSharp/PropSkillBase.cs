/*
 * Handles usable props. SetSkillAttr loads the use counter and shows or hides the button; then
 * SetTarget or SetGrid pays the cost through MagicBltUI, spends one use, runs DoWork and, on
 * success, EndWork. DoWork plays the prop sound and applies the static HP and MP restore bonuses
 * that all props share. EndWork hides the button once the uses run out and counts the use in
 * DataStatistics.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropSkillBase {
    protected static int restoreHpBase = 0;
    protected static int restoreMpBase = 0;

    public PropAttribute attr = null;

    public bool isTargetSelf = false;
    public bool isTargetAll = false;
    public bool isTargetForgeGrid = false;
    public bool isTargetGrid = false;
    public bool isTargetAuxliary = false;
    public bool isTargetActive = true;
    public Actor owner = null;
    public Actor target = null;
    public GridBase gridTarget = null;
    public PropUI btnObj = null;

    protected bool isCanBeDestroyed = true;
    /// <summary>
    /// Uses left; when isCanBeDestroyed is set, the prop is spent once this reaches zero.
    /// </summary>
    protected int destroyCounter = 1;

    public PropSkillBase() { }

    public static void AddRestoreHpBase(int val)
    {
        restoreHpBase += val;
        CommonUtils.ClampMinimum2Int(ref restoreHpBase);
    }

    public static void AddRestoreMpBase(int val)
    {
        restoreMpBase += val;
        CommonUtils.ClampMinimum2Int(ref restoreMpBase);
    }

    public int GetLeftUseCount()
    {
        return destroyCounter;
    }
    public void SetLeftUseCount(int val)
    {
        destroyCounter = val;
    }
    public void SetSkillAttr(PropAttribute attr) {
        this.attr = attr;
        if (this.attr != null)
        {
            destroyCounter = this.attr.destroyCounter;
            // A configured counter of 0 hides the button and marks the prop as never spent, so
            // IsDestroy stays false and the counter is never decremented. btnObj must be set
            // before this call.
            if (destroyCounter == 0)
            {
                btnObj.gameObject.SetActive(false);
                isCanBeDestroyed = false;
            }
            else
            {
                btnObj.gameObject.SetActive(true);
            }
        }
    }
    public void SetOwner(Actor actor) {
        owner = actor;
    }
    public virtual bool SetTarget(Actor actor) {
        target = actor;
        if(target != null)
        {
            if (isTargetActive == false)
            {
                target.AddBehavoirState(ActorBehaviorState.eInActive);
            }
        }
        // The cost is paid and a use spent before DoWork runs, whatever DoWork returns.
        MagicBltUI.DecreaseVal(attr.GetFullCost());
        if (isCanBeDestroyed && destroyCounter > 0)
        {
            // For example, a counter of 3 reaches 0 on the third use, so the EndWork of that use
            // hides the button.
            destroyCounter--;
        }
        bool result = DoWork();
        if (result)
        {
            EndWork();
        }
        // Only a targeted use calls GameData.EventWork; SetGrid does not.
        GameData.EventWork();

        return result;
    }
    public virtual bool SetGrid(GridBase grid) {
        gridTarget = grid;
        MagicBltUI.DecreaseVal(attr.GetFullCost());
        if (isCanBeDestroyed && destroyCounter > 0)
        {
            destroyCounter--;
        }
        bool result = DoWork();
        if (result)
        {
            EndWork();
        }
        return result;
    }

    public virtual bool CheckIsTrigger(ref string tips)
    {
        // For example, a full cost of 5 with 4 magic fails and sets the localized tip.
        if (attr.GetFullCost() > MagicBltUI.MagicVal())
        {
            tips = Localization.Get("at_not_enough_soul");
            return false;
        }
        return true;
    }

    public virtual bool DoWork() {
        // The restore bonuses sit inside this sound check, so a prop without a sound restores
        // nothing here.
        if (attr != null && !string.IsNullOrEmpty(attr.sound))
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayPropSound(attr.sound, 1.0f, 0);
            int totalVal = restoreHpBase;
            // For example, restoreHpBase 3 plus an enabled HeroResotreHpByUsePropSkill effect of 2
            // heals 5.
            if (HeroResotreHpByUsePropSkill.isEnable)
            {
                totalVal += HeroResotreHpByUsePropSkill.GetEffectVal();
            }
            if (totalVal > 0)
            {
                Hero.GetCurHero().RestoreHp(totalVal);
            }
            int restoreMpVal = restoreMpBase;
            if (restoreMpVal > 0)
            {
                Hero.GetCurHero().RestoreMagic(restoreMpVal);
            }
        }
        return true;
    }
    public virtual void EndWork() {
        if (IsDestroy())
        {
            btnObj.gameObject.SetActive(false);
        }
        DataStatistics.data.usedProps++;
    }
    public virtual List<Monster> CheckAvailableMonster()
    {
        List<Monster> availableList = new List<Monster>();
        foreach (Monster monster in GameData.visiableMonsterList)
        {
            if (CheckSkillCanEffectMonster(monster))
            {
                availableList.Add(monster);
            }
        }

        return availableList;
    }
    public virtual bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster.gameObject.activeSelf;
    }
    public bool IsDestroy()
    {
        return isCanBeDestroyed && destroyCounter == 0;
    }
    public virtual List<GridBase> GetDirectionTargets()
    {
        return new List<GridBase>();
    }
}
