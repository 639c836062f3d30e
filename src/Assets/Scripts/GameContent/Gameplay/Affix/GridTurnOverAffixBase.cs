/*
 * Affix kept in owner.gridTurnOverAffixList. Its static targetGrid is shared by all grid-turn-over
 * affixes and is separate from GridRoundAffixBase's.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridTurnOverAffixBase : AffixSkillBase
{
    static public MaskGrid targetGrid = null;

    public GridTurnOverAffixBase()
    {
        usageType = AffixUsageType.eGridTurnOver;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.gridTurnOverAffixList.Add(this);
    }

    protected override void UnInit()
    {
        owner.gridTurnOverAffixList.Remove(this);
    }
}
