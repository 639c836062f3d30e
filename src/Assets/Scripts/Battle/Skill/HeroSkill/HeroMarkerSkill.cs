/*
 * Reveals a few random traps or monsters on the board and marks each revealed grid with an effect,
 * once per activation. CheckIsTrigger requires at least one usable grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroMarkerSkill : SkillBase
{
    public HeroMarkerSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        // 0: 检查是否还有可用的网格数量，否则不触发技能
        if (GridWork.GetUsableGridList().Count <= 0)
        {
            return false;
        }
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
            // Half of activations reveal traps and half reveal monsters. num is 1 to 5, because
            // the integer Range excludes 6.
            float rate = UnityEngine.Random.Range(0f, 1f);
            // 0: 随机生成数量
            int num = UnityEngine.Random.Range(1, 6);
            List<MaskGrid> gridList = new List<MaskGrid>();
            if (rate < 0.5f)
            {
                HelpBehavior.GetInstance().ShowTrap(num, gridList);
            }
            else
            {
                HelpBehavior.GetInstance().ShowMonster(num, gridList);
            }
            //播放音效
            AudioManager.GetInstance().PlayHeroSkillMarkTrap();

            // Effects are drawn for whatever grids the reveal call left in gridList, so an empty
            // list shows no effects.
            for (int i = 0; i < gridList.Count; i++)
            {
                SkillFxManager.ShowHeroProphetSkill(gridList[i].transform.localPosition);
            }

            isUsed = true;
        }

        return true;
    }

}
