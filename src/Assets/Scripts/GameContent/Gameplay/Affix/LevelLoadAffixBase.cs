/*
 * Affix registered in the global GameData.levelAutoWorkList instead of an owner list. SetOwner
 * adds it there and UnInit removes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelLoadAffixBase : AffixSkillBase
{
    public LevelLoadAffixBase()
    {
        usageType = AffixUsageType.eLevelLoad;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        GameData.levelAutoWorkList.Add(this);
    }

    protected override void UnInit()
    {
        GameData.levelAutoWorkList.Remove(this);
    }
}
