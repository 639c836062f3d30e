/*
 * Adds the undead-once buff state to the target on Init and removes it after the base UnInit.
 */
using UnityEngine;

public class DeathLineAffix : AttributeAffixBase
{
    public DeathLineAffix()
    {
    }

    protected override bool Init()
    {
        target.AddBuffState(ActorBuffState.eUndeadOnce);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        target.RemoveBuffState(ActorBuffState.eUndeadOnce);
    }
}
