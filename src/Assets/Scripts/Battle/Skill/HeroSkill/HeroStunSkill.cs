/*
 * Stuns one monster target. Init adds the stun debuff state and sets isUsed, and EndWork removes
 * the stun only when isUsed shows it was added.
 */
using UnityEngine;

public class HeroStunSkill : MultiTargetsSkillBase
{
    public HeroStunSkill()
    {
        buffType = BuffType.eDebuff;
        isClearByLevel = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        return true;
    }

    #region 实现父类方法

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        Monster monsterObj = target as Monster;
        monsterObj.AddDebuffState(ActorDebuffState.eStun, true);

        isUsed = true;

        return true;
    }

    public override void EndWork()
    {
        base.EndWork();

        if (isUsed)
        {
            Monster monsterObj = target as Monster;
            monsterObj.RemoveDebuffState(ActorDebuffState.eStun);
        }
    }
    #endregion
}
