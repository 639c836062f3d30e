/*
 * Turns over one random unblocked grid straight away on SetOwner, and again on every round the
 * base allows.
 */
using UnityEngine;
using System.Collections.Generic;

public class CallerExAffix : RoundAffixBase
{
    public CallerExAffix()
    {

    }

    public override void SetOwner(Actor owner)
    {
        base.SetOwner(owner);
        AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        List<MaskGrid> gridList = GridWork.GetUnblockGridList();
        if (CommonUtils.IsListValid<MaskGrid>(gridList))
        {
            // The integer form of Random.Range excludes the upper bound, so 5 grids give an index
            // from 0 to 4.
            int randomVal = Random.Range(0, gridList.Count);
            MaskGrid curGrid = gridList[randomVal];
            curGrid.ForceTurnOver(true);
            Debug.Log("CallerExAffix trigger!");
        }
        return true;
    }
}
