/*
 * Changes the owner's dodge rate by affectVal for every newly opened grid, counted against the
 * number seen at the last check.
 */
using UnityEngine;

public class DodgeDecAffix : GridRoundAffixBase
{
    /// <summary>
    /// Starts at 0, so the first run right after SetOwner counts every grid opened so far; for
    /// example, 3 new grids with affectVal 0.05 add 0.15.
    /// </summary>
    protected int openGridCount;

    public DodgeDecAffix()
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
        if (targetGrid != null && !isSuspend)
        {
            int diffVal = GameData.openedGridList.Count - openGridCount;
            if (diffVal > 0)
            {
                SetEffect(diffVal * affectVal);
                openGridCount = GameData.openedGridList.Count;
            }
        }
        return true;
    }

    protected void SetEffect(float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dodgeRate = val;
        owner.AttrMaxEnhance(attr, true);
        Debug.Log("DodgeDecAffix trigger!");
    }
}
