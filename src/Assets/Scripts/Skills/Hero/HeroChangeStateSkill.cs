/*
 * Turns the hero into one of three druid forms chosen at random, never the form just left, undoing
 * the old form's bonuses before applying the new one. The bear form (eLife) adds magic rate and 10
 * armor. The wolf form (eCritical) adds critical rate and 3 to all damage. The snake form (eDodge)
 * adds dodge rate and calls MagicGiftExSkill.DoMagicGift. Each form also swaps the avatar sprite
 * and plays the change effect. curState tracks the form in place, and RemoveState must run before
 * AddState so randomList is rebuilt without that form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroChangeStateSkill : SkillBase
{
    protected StateType curState;
    protected float mgRate;
    protected int armorExtra;
    protected int preArmor;
    protected float criticalRate;
    protected int dmgExtra;
    protected float dodgeRate;

    /// <summary>
    /// randomBaseList holds all three forms; randomList is the pool for the next pick and is
    /// rebuilt from it each time.
    /// </summary>
    protected List<StateType> randomBaseList;
    protected List<StateType> randomList;

    public HeroChangeStateSkill()
    {
        mgRate = 0.5f;
        armorExtra = 10;
        criticalRate = 1.0f;
        dmgExtra = 3;
        dodgeRate = 0.2f;

        List<StateType> tempList = new List<StateType>();
        tempList.Add(StateType.eLife);
        tempList.Add(StateType.eCritical);
        tempList.Add(StateType.eDodge);
        randomBaseList = tempList;
        randomList = new List<StateType>();

        isTargetSelf = true;
        isTargetActive = true;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        DoWork();
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            isUsed = true;
            ChangeState();
        }

        return true;
    }

    protected void RemoveState()
    {
        // With no current form all three stay in the pool; otherwise the current one is removed,
        // leaving two.
        randomList.Clear();
        randomList.AddRange(randomBaseList);

        if (curState != StateType.eUnknow)
        {
            randomList.Remove(curState);

            BaseAttribute attr = new BaseAttribute();
            switch (curState)
            {
                case StateType.eLife:
                    attr.extAttr.mgRate = -1 * mgRate;
                    // Only armor above the value recorded on entry is taken back; e.g. entering at
                    // 4 gives 14, and leaving at 9 removes 5, while leaving at 4 or less removes
                    // none.
                    int deltaArmor = Hero.GetCurHero().CurArmor - preArmor;
                    if (deltaArmor > 0)
                    {
                        Hero.GetCurHero().LoseArmor(deltaArmor);
                    }
                    preArmor = 0;
                    break;

                case StateType.eCritical:
                    attr.extAttr.criticalAtkRate = -1 * criticalRate;
                    Hero.GetCurHero().dmgAllBuff -= dmgExtra;
                    break;

                case StateType.eDodge:
                    attr.extAttr.dodgeRate = -1 * dodgeRate;
                    break;
            };

            target.AttrMaxEnhance(attr, true);

            curState = StateType.eUnknow;
        }
    }

    protected void AddState()
    {
        // Integer Random.Range excludes the upper bound, so each form left in the pool is equally
        // likely.
        int randomIndex = UnityEngine.Random.Range(0, randomList.Count);
        curState = randomList[randomIndex];

        BaseAttribute attr = new BaseAttribute();
        switch (curState)
        {
            case StateType.eLife:
                // Written as a literal 0.5f; RemoveState subtracts mgRate, which the constructor
                // sets to the same 0.5.
                attr.extAttr.mgRate = 0.5f;
                preArmor = Hero.GetCurHero().CurArmor;
                Hero.GetCurHero().ForceRestoreArmor(armorExtra);
                Hero.GetCurHero().avatarSprite.spriteName = "hero_4_bear";
                SkillFxManager.ShowDruidShapeChange(0);
                break;

            case StateType.eCritical:
                attr.extAttr.criticalAtkRate = criticalRate;
                Hero.GetCurHero().dmgAllBuff += dmgExtra;
                Hero.GetCurHero().avatarSprite.spriteName = "hero_4_wolf";
                SkillFxManager.ShowDruidShapeChange(1);
                break;

            case StateType.eDodge:
                attr.extAttr.dodgeRate = dodgeRate;
                MagicGiftExSkill.DoMagicGift();
                Hero.GetCurHero().avatarSprite.spriteName = "hero_4_snake";
                SkillFxManager.ShowDruidShapeChange(2);
                break;
        };
        Singleton2Mono<AudioManager>.GetInstance().PlayDruidTransform();
        target.AttrMaxEnhance(attr, true);
    }

    protected void ChangeState()
    {
        RemoveState();
        AddState();

        isUsed = true;
    }

    public override void EndWork()
    {
        base.EndWork();
        // curState is left at eUnknow, so the next ChangeState draws from all three forms.
        RemoveState();
        Hero.GetCurHero().avatarSprite.spriteName = "hero_4";
    }
}
