/*
 * Trades half of the hero's current HP for halving the HP of every monster that has not yet
 * appeared. Init runs DoWork at once, and DoWork starts DelayMethod only on its first call,
 * guarded by isUsed. As a result the cost and the effect apply once per activation.
 */
using UnityEngine;
using System.Collections;

public class HeroFogFieldSkill : SkillBase
{
    public HeroFogFieldSkill()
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

        if (!isUsed)
        {
            isUsed = true;
            owner.StartCoroutine(DelayMethod());
        }

        return true;
    }

    private IEnumerator DelayMethod()
    {
        SkillFxManager.ShowFogFieldSkillSecond();

        //英雄损失50%当前生命值，只剩余1点hp的时候不消耗
        owner.LoseHpEx(0.5f, 1);

        yield return new WaitForSeconds(1.5f);

        //未出现的怪物体力即时减半
        foreach (Monster monster in GameData.monsterList)
        {
            if (!monster.isAppeared)
            {
                // The value is rounded up, so 7 HP becomes 4 and 1 HP stays 1; a monster with at
                // least 1 HP keeps at least 1.
                monster.baseAttr.hp = Mathf.CeilToInt(monster.baseAttr.hp / 2f);

                //体力减半的怪物身上的血幕特效
                SkillFxManager.ShowFogFieldSkillBloodMonster(monster.transform.localPosition);
            }
        }
    }
}
