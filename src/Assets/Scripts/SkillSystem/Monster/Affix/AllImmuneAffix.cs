/*
 * Gives its owner the all-immune buff state while the affix is initialised, and removes it again
 * on UnInit.
 */
using UnityEngine;

public class AllImmuneAffix : AttributeAffixBase
{
    public AllImmuneAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override bool Init()
    {
        owner.AddBuffState(ActorBuffState.eAllImmune);
        return true;
    }

    protected override void UnInit()
    {
        owner.RemoveBuffState(ActorBuffState.eAllImmune);
    }
}
