/*
 * Raises the hero's physical damage buff as monsters die during the skill's life, stacking up to a
 * level cap. Each DoWork compares the kill counter of the current scene kind, level or sub-scene,
 * with the value seen last time. Every new kill adds 2 to dmgPhyBuff, and any kill also refreshes
 * the round counter and raises curLvl. The first application adds a flat 4 more. EndWork subtracts
 * the whole dmgExtra, so dmgExtra must always equal what has been added.
 */
using UnityEngine;

public class HeroAtkExSkill : SkillBase
{
    protected int dmgExtra;
    protected int curLvl;
    protected int preKillCount;
    protected int maxLvl = 8;
    private GameObject fxObj;

    public HeroAtkExSkill()
    {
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

        if (GameData.curSceneType != SceneType.eSubCommon)
        {
            preKillCount = GameData.curLvlKilledMonsterCount;
        }
        else
        {
            preKillCount = SubSceneManager.curSceneKilledMonsterCount;
        }
        
        fxObj = SkillFxManager.ShowAtkExSkillFx();
        DoWork();
        return true;
    }

    public override bool DoWork()
    {
        // Kills since the previous call; the baseline moves forward at once so each kill is
        // counted a single time.
        int count = 0;
        if (GameData.curSceneType != SceneType.eSubCommon)
        {
            count = GameData.curLvlKilledMonsterCount - preKillCount;
            preKillCount = GameData.curLvlKilledMonsterCount;
        }
        else
        {
            count = SubSceneManager.curSceneKilledMonsterCount - preKillCount;
            preKillCount = SubSceneManager.curSceneKilledMonsterCount;
        }
        
        // A new kill refreshes the remaining rounds to the full attr.round and flags the stack as
        // overlapped.
        if (curLvl < maxLvl && count > 0)
        {
            curLvl++;

            currentRound = attr.round;
            skillUI.SetCount(currentRound, maxRound);

            isUsed = false;
            isOverlap = true;
        }

        if (!base.DoWork())
        {
            return false;
        }

        // Checked after the increment, so the call that brings curLvl to maxLvl and all later
        // calls add no damage; e.g. 3 new kills at curLvl 2 add 6.
        if (curLvl < maxLvl)
        {
            int deltaDmg = count * 2;
            dmgExtra += deltaDmg;
            
            if (!isUsed && !isOverlap)
            {
                isUsed = true;
                dmgExtra += 4;
                deltaDmg += 4;
            }
            else if (isOverlap && !isUsed)
            {
                isUsed = true;
            }
            SetEffect(deltaDmg);
        }
        
        return true;
    }

    public override void EndWork()
    {
        SetEffect(-1 * dmgExtra);
        preKillCount = 0;
        curLvl = 0;
        dmgExtra = 0;
        GameObject.Destroy(fxObj);
    }

    public void SetEffect(int val)
    {
        Hero.GetCurHero().dmgPhyBuff += val;
    }
}
