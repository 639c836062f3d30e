/*
 * While active, puts the ignore-miss debuff state and the revenge buff state on the current hero
 * rather than on owner. Init calls DoWork at once. The states are added only on the first call,
 * and only when isOverlap is false. EndWork removes them only if isUsed shows they were added.
 */
using UnityEngine;

public class HeroRevengeSkill : SkillBase
{

    public HeroRevengeSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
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

        if (!isUsed && !isOverlap)
        {
            Hero.GetCurHero().AddDebuffState(ActorDebuffState.eIgnoreMiss,true);
            
            //添加复仇效果
            Hero.GetCurHero().AddBuffState(ActorBuffState.eRevenge);

            //特效
            SkillFxManager.ShowHeroRevengeSkill();

            isUsed = true;
        }

        return true;
    }

    public override void EndWork()
    {
        if (isUsed)
        {
            Hero.GetCurHero().RemoveDebuffState(ActorDebuffState.eIgnoreMiss);
            //移除复仇效果
            Hero.GetCurHero().RemoveBuffState(ActorBuffState.eRevenge);
        }
    }
}
