/*
 * A one-shot grid affix that runs as soon as it is set on an owner. If its target grid is bound to
 * a monster, it turns over the first unblocked grid that is also bound to a monster. It then
 * uninitialises itself whether or not such a grid was found.
 */
using UnityEngine;
using System.Collections.Generic;

public class CallerAffix : GridRoundAffixBase
{
    public CallerAffix()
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
        if (targetGrid != null && targetGrid.bindObject != null && targetGrid.bindType == MaskGridBindType.eMonster)
        {
            List<MaskGrid> gridList = GridWork.GetUnblockGridList();
            foreach (var grid in gridList)
            {
                if (grid.bindObject != null && grid.bindType == MaskGridBindType.eMonster)
                {
                    grid.ForceTurnOver(true);
                    break;
                }
            }
        }

        UnInit();
        Debug.Log("CallerAffix trigger!");
        return true;
    }
}
