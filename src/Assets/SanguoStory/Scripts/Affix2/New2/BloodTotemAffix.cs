/*
 * SetOwner resumes at once, and Resume passes 2 to BloodItem.SetBaseVal. Suspend passes -2, so
 * Resume and Suspend calls must stay paired.
 */
using UnityEngine;

class BloodTotemAffix : EventAffixBase
{
    public BloodTotemAffix()
    {
        isClearByLevel = true;
        isTargetSelf = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }        

    public override void Resume()
    {
        base.Resume();
        BloodItem.SetBaseVal( 2 );
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();  
        BloodItem.SetBaseVal( -2 );
        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();
        Suspend();
    }
}
