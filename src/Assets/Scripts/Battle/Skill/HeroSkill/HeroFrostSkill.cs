/*
 * Freezes a single monster target. Init stuns it and turns on the frost visual, and EndWork turns
 * both off again. CheckIsTrigger narrows which monsters qualify before the multi-target base check
 * runs.
 */
using UnityEngine;

public class HeroFrostSkill : MultiTargetsSkillBase
{
    public HeroFrostSkill()
    {
        buffType = BuffType.eDebuff;
        isClearByLevel = true;
    }


    /// <summary>
    /// 检测技能触发时机
    /// </summary>
    public override bool CheckIsTrigger(Actor actor)
    {
        // Bosses, elites and monsters immune to everything are excluded. In a boss battle, only
        // eSubMonster5 monsters can be frozen.
        if ((actor as Monster).monsterLvlType == MonsterLevelType.eBoss
            || (actor as Monster).monsterLvlType == MonsterLevelType.eElite
            || (actor as Monster).IsHasBuffState(ActorBuffState.eAllImmune)
            || (GameData.isBossBattle && (actor as Monster).monsterType != MonsterType.eSubMonster5))
        {
            return false;
        }

        return base.CheckIsTrigger(actor);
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

        // A target that is not a Monster gets no stun and no frost effect, and EndWork skips it
        // the same way.
        if (monsterObj != null)
        {
            monsterObj.AddDebuffState(ActorDebuffState.eStun, false);
            monsterObj.SetDeBufferEffect(true, ActorDebuffState.eFrost);
        }

        isUsed = true;

        return true;
    }

    public override void EndWork()
    {
        base.EndWork();
        Monster monsterObj = target as Monster;
        if (monsterObj != null)
        {
            monsterObj.RemoveDebuffState(ActorDebuffState.eStun);
            monsterObj.SetDeBufferEffect(false, ActorDebuffState.eFrost);
        }
    }

    #endregion
}
