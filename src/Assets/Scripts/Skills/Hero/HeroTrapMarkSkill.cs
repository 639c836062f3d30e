/*
 * On level load, reveals the position of one trap grid through HelpBehavior.ShowTraps.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroTrapMarkSkill : LevelLoadAffixBase
{
    public HeroTrapMarkSkill()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        HelpBehavior.GetInstance().ShowTraps(TrapGridPosList(1));
        
        Debug.Log("HeroTrapMarkSkill trigger!");

        return true;
    }

    protected List<Vector2> TrapGridPosList(int count)
    {
        List<MaskGrid> gridList = GridWork.GetGridListByBindType(MaskGridBindType.eTrap);
        List<Vector2> result = new List<Vector2>();
        // A list that CommonUtils.IsListValid rejects yields an empty result.
        if (CommonUtils.IsListValid<MaskGrid>(gridList))
        {
            for (int i = 0; i < gridList.Count; i++)
            {
                // count caps the index rather than the number found, so a null entry still uses a
                // slot; with count 1 and a null first grid the result is empty.
                if (i >= count)
                {
                    break;
                }

                MaskGrid grid = gridList[i];
                if (grid != null)
                {
                    result.Add(grid.MatrixPos);
                }
            }
        }

        return result;
    }
}
