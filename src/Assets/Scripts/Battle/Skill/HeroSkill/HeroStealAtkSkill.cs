/*
 * For as long as the skill lasts, adds the damage value of one random visible monster to the
 * current hero's dmgAllBuff. CheckIsTrigger caches the monster list that Init picks from, so it
 * must run before Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroStealAtkSkill : SkillBase
{
    protected List<Monster> monsterList;
    protected int curAtk;

    public HeroStealAtkSkill()
    {
        isTargetSelf = true;
        isTargetActive = true;
        isClearByLevel = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        monsterList = GameData.GetAvailableMonsterList();
        if (!CommonUtils.IsListValid(monsterList))
        {
            return false;
        }
        return true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        int tempIndex = Random.Range(0, monsterList.Count);
        Monster tempMonster = monsterList[tempIndex];
        // curAtk remembers the exact amount added, say 7. EndWork then subtracts the same 7, even
        // if that monster has changed or died since.
        curAtk = tempMonster.GetDamgeVal();

        Hero.GetCurHero().dmgAllBuff += curAtk;

        // 技能特效――淫魔的偷窃技能
        SkillFxManager.ShowSuccubusSkillFx();

        AudioManager.GetInstance().PlaySuccubusSkillSound();

        return true;
    }

    public override bool DoWork()
    {
        if (!isUsed)
        {
            isUsed = true;
        }

        return base.DoWork();
    }

    public override void EndWork()
    {
        Hero.GetCurHero().dmgAllBuff -= curAtk;
        curAtk = 0;
        monsterList = null;
    }
}
