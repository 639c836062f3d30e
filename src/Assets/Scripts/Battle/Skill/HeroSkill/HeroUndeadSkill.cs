/*
 * Puts the owner in the undead state, on the actor and through BuffManagerBase. At the same moment
 * it deals fire magic damage to every live visible monster, and EndWork clears both flags. DoWork
 * adds nothing beyond the base check.
 */
using UnityEngine;

public class HeroUndeadSkill : SkillBase
{
    public HeroUndeadSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
        buffType = BuffType.eBuff;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        owner.AddBuffState(ActorBuffState.eUndead);

        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eUndead, 1);

        SetEffect();

        if (!isUsed)
        {
            isUsed = true;
        }

        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        return true;
    }

    protected void SetEffect()
    {
        //模拟效果
        var monsterList = GameData.GetAvailableMonsterList();
        for (int i = 0; i < monsterList.Count; i++)
        {
            Monster monster = monsterList[i];
            if (monster != null && monster.state != ActorState.eDied)
            {
                // The damage is 30% of the owner's lost HP, rounded up; for example, 40 lost HP
                // gives 12. It is read at the moment Init runs.
                monster.BeMagicalAttacked(Mathf.CeilToInt(owner.LostHp * 0.3f), MagicType.eFire, false, true);

            }
        }
    }

    public override void EndWork()
    {
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eUndead, 0);
        owner.RemoveBuffState(ActorBuffState.eUndead);
    }
}
