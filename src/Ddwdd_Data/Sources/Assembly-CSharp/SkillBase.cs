/*
 * Base for timed skills that live in a target's autoworkList. SetSkillAttr and SetOwner come
 * first; then SetTarget runs Init on a living target. Init sets the round count, adds the skill to
 * the list, charges the owner's MP and, for skills with zero rounds, runs DoWork at once. Each
 * AutoWork then calls DoWork, which counts a round down once the skill is marked used, and then
 * CheckWork; when the rounds run out or the target dies, EndWork and RemoveSelf end the skill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillBase : AutoWorkBase
{
    public SkillBaseAttribute attr = null;
    protected bool isUsed = false;
    protected bool isOverlap = false;
    protected int overlapCount = 0;
    protected int maxRound = 0;
    protected int currentRound = 0;
    public bool isTargetSelf = false;
    public bool isTargetActive = false;
    public bool isRoot = false;				//check is root skill
    public bool isSetReleaseState = true;
    public SkillBase parent = null;		//root skill
	public Hashtable targetMap = null;
    public Actor owner = null;
    public Actor target = null;
    public bool isClearByLevel = false;
    public int skillIndex = 0;
    public BuffType buffType = BuffType.eBuff;
    public SkillUIBase skillUI = null;
    public SkillBase() { }
    public static bool CheckIsMagicEnable(Hero hero, SkillBase skill, bool needSound)
    {
        // For example, mpCost 10 with Hero.skillCostBuff 2 needs at least 12 MP; any null argument
        // fails the check.
        if (hero != null && skill != null && skill.attr != null && hero.Mp >= (skill.attr.mpCost + Hero.skillCostBuff))
        {
            return true;
        }
        if (needSound)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayNotEnoughMana();
        }
        return false;
    }

    public virtual bool CheckIsTrigger(Actor actor)
    {
        return true;
    }
    public void SetSkillAttr(SkillBaseAttribute attr) {
        this.attr = attr;
    }
    public void SetOwner(Actor actor) {
        owner = actor;
    }
    protected override bool Init() {
        if (target != null)
        {
            // Every Init, a recast included, resets both counts to the full attr.round.
            maxRound = currentRound = attr.round;
            if (skillUI != null)
            {
                skillUI.SetCount(currentRound, maxRound);
            }
            
            if (isUsed == false)
            {
                target.autoworkList.Add(this);
                if (isTargetActive == false)
                {
                    target.AddBehavoirState(ActorBehaviorState.eInActive);
                    target.InactiveInc();
                }
            }
            else
            {
                // A recast on a skill already in the list is not added again; it restarts as an
                // overlap, which subclasses read to decide whether to apply their effect again.
                isUsed = false;
                isOverlap = true;
            }
            overlapCount++;
            if (owner)
            {
                owner.LoseMagic(attr.mpCost + Hero.skillCostBuff);
                if (owner.IsHasBuffState(ActorBuffState.eWitchDmgEnhance))
                {
                    // With the witch buff the owner gets back twice the cost, so paying 12 MP
                    // restores 24 HP.
                    owner.RestoreHp((attr.mpCost + Hero.skillCostBuff)*2);
                }
            }

            // Skills with zero rounds act once, right at setup.
            if (CheckDoInstant())
            {
                DoWork();
            }
            return true;
        }

        return false;
    }
    protected override void UnInit() {
        EndWork();
        RemoveSelf();
        if (isTargetActive == false && target != null && target.state != ActorState.eDied)
        {
            target.RemoveBehaviorState(ActorBehaviorState.eInActive);
        }
    }
    public void DoUnInit()
    {
        UnInit();
    }
    public virtual void SetTarget(Actor actor) {
        target = actor;

        bool result = false;
        // Init runs only for a living target; attr must already be set, because the log below
        // reads attr.skillName.
        if (actor != null &&  actor.state == ActorState.eAlive)
        {
            result = Init();
        }
        if (owner && result && isSetReleaseState)
        {
            owner.skillReleaseStateList[skillIndex] = SkillReleaseState.eRelease;
        }
        Debug.Log("Skill =>" + attr.skillName);
    }

    public bool CheckDoInstant()
    {
        if (maxRound == 0)
        {
            return true;
        }
        return false;
    }

    public bool CheckActive() {
        return currentRound > 0;
	}
    protected void RemoveSelf() {
        if (target != null)
        {
            target.autoworkList.Remove(this);
        }
        // Clearing these lets the next Init add the skill to the list afresh instead of treating
        // it as an overlap.
        isUsed = false;
        isOverlap = false;
        overlapCount = 0;
    }
    public override bool AutoWork() {
        if (DoWork() == false || CheckWork() == false)
        {
            EndWork();
            RemoveSelf();
            return false;
        }
        return true;
    }
    public virtual bool CheckWork()
    {
        if (isUsed == true)
        {
            // Only a used skill can expire. With 3 rounds, three decrementing runs bring the count
            // to 0, and the CheckWork that AutoWork makes after the third run fails.
            if (!CheckActive() || target.state == ActorState.eDied)
            {
                // The inactive state is lifted only when InactiveDec returns 0, which balances the
                // InactiveInc done in Init.
                if (target.InactiveDec() == 0)
                {
                    if (isTargetActive == false && target.state != ActorState.eDied)
                    {
                        target.RemoveBehaviorState(ActorBehaviorState.eInActive);
                    }
                }
                return false;
            }
        }
        return true;
    }
    public virtual bool DoWork() {
        if (CheckWork() == false)
        {
            return false;
        }
        if (isUsed == true)
        {
            currentRound--;
            if (skillUI != null && skillUI.skill != null)
            {
                skillUI.SetCount(currentRound, maxRound);
            }
        }

        return true;
    }
    public virtual void EndWork() {
    }
    public void ResetRound()
    {
        // Zeroing the rounds makes the next CheckWork of a used skill fail, which ends the skill
        // on its next run.
        currentRound = 0;
        if (skillUI != null)
        {
            skillUI.SetCount(currentRound, maxRound);
        }
        overlapCount = 0;
    }
    public bool CheckIsUsed()
    {
        return isUsed;
    }
    public virtual List<Monster> CheckAvailableMonster()
    {
        List<Monster> availableList = new List<Monster>();
        // Offers every visible monster that passes CheckSkillCanEffectMonster; by default that is
        // any monster whose GameObject is itself active.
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
    public virtual void Forget()
    {
    }
}
