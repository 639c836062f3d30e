/*
 * When its target grid holds a bound monster, turns over the first grid in the unblocked list,
 * then tears itself down either way. SetOwner calls AutoWork directly, so this runs as soon as the
 * affix is bound.
 */
using System.Collections.Generic;

/// <summary>
/// 探索词缀
/// </summary>
public class Explorer : GridRoundAffixBase
{
    public Explorer()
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
        if (targetGrid != null && targetGrid.bindObject != null
            && targetGrid.bindType == MaskGridBindType.eMonster)
        {
            List<MaskGrid> gridList = GridWork.GetUnblockGridList();
            foreach (var grid in gridList)
            {
                grid.ForceTurnOver(true);//只翻开第一个
                break;
            }
        }
        UnInit();
        UnityEngine.Debug.Log("Explorer trigger!");
        return true;
    }
}
