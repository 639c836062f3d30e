/*
 * Init gives the target the unblock behavior state and reports success.
 */
using UnityEngine;

public class UnblockAffix : AttributeAffixBase
{
    public UnblockAffix()
    {
    }

    protected override bool Init()
    {
        target.AddBehavoirState(ActorBehaviorState.eUnblock);
        return true;
    }
}
