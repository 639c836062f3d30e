/*
 * On each grid round, simulates clicks on up to attr.targetNum unblocked grids chosen at random.
 * It does not call the base AutoWork and only checks that a triggering grid exists and the affix
 * is not suspended.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 临时定义和列举的词条，没有统一的编号和使用场景，
/// 之前的词条有一套统一的编号和使用场景，用词条编号索引和使用场景索引来确定具体的词条
/// </summary>
public class GridRoundTwiceAffix : GridRoundAffixBase
{
    public GridRoundTwiceAffix()
    {
    }
    public override bool AutoWork()
    {
        if (targetGrid == null || isSuspend) return false;
        int n = attr.targetNum;
        List<MaskGrid> list = GameData.unblockGridList;
        List<MaskGrid> tList = null;
        // When n is at or above the count, for example 3 grids with n set to 5, every unblocked
        // grid is clicked and no random choice is made.
        if (list.Count <= n)
        {
            tList = list;
        }
        else 
        {
            tList = new List<MaskGrid>();
            for (int i = 0; i < n; i++)
            {
                int nrand = Random.Range(0, list.Count);
                MaskGrid grid = list[nrand];
                if (grid != null)
                {
                    tList.Add(grid);
                    // Removing the pick keeps it from being chosen twice in this loop. The removal
                    // acts on GameData.unblockGridList itself.
                    list.Remove(grid);
                }
            }
        }
        for (int i = 0; i < tList.Count; i++)
        {
            MaskGrid grid = tList[i];
            grid.TriggerClick();
        }
        Debug.Log("GridRoundTwiceAffix trigger!");
        return true;
    }
}
