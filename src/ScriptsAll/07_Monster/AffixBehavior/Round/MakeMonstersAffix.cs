/*
 * On each AutoWork call after the first, summons one monster with id 39 on a random usable grid
 * until maxCount is reached. Each summon removes that grid from the shared usable list and adds
 * one to the monster count of either the main level or the sub-scene.
 */
using System;
using UnityEngine;

/// <summary>
/// 自动生成怪物词缀
/// </summary>
public class MakeMonstersAffix : RoundAffixBase
{
    protected int curCount;//当前召唤了几个
    protected int maxCount = 3;//最大召唤个数
    protected bool isDelay = true;//本回合是否为延迟启动，不进行召唤……主要是为了处理这个词缀所在的回合就行启动的现象
    public MakeMonstersAffix()
    {

    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        //召唤一个骷髅兵
        if (curCount < maxCount && GameData.usableGridList.Count > 0
            && !isSuspend && !isDelay)
        {
            // The int overload of Random.Range excludes the upper bound, so idx is always a valid
            // index.
            int idx = UnityEngine.Random.Range(0, GameData.usableGridList.Count);
            Vector2 usePos = GameData.usableGridList[idx];
            GameData.usableGridList.RemoveAt(idx);
            MonsterFactory.GenerateMonsterInst(39, MaskGrid.Det2Pos((int)usePos.x, (int)usePos.y, -2));
            this.curCount++;
            if (GameData.curSceneType == SceneType.eMain)
            {
                GameData.curLvlMonsterCount++;
            }
            else
            {
                SubSceneManager.subSceneMonsterCount++;
            }
        }
        if (isDelay)
        {
            // Cleared after the check, so with maxCount 3 the summons can happen only on the
            // second through fourth calls.
            isDelay = false;
        }
        return true;
    }
}
