/*
 * Affix kept in owner.gridRoundAffixList. targetGrid is static, so every grid-round affix reads
 * the one grid shared across all instances.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridRoundAffixBase : AffixSkillBase
{
    static public MaskGrid targetGrid = null;

    public GridRoundAffixBase()
    {
        usageType = AffixUsageType.eGridRound;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.gridRoundAffixList.Add(this);
    }

    protected override void UnInit()
    {
        owner.gridRoundAffixList.Remove(this);
    }
}
