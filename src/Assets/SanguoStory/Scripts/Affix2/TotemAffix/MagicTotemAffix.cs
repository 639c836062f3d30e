/*
 * While active, raises the static Hero.extraRestoreMagic counter by one, and Suspend lowers it by
 * one, so several totems stack. UnInit takes the increment back only if it is still applied.
 */
using UnityEngine;

class MagicTotemAffix : EventAffixBase
{
    public MagicTotemAffix()
    {
        isClearByLevel = true;
        isTargetSelf = true;
    }

    public override void SetOwner( Actor actor )
    {
        base.SetOwner( actor );
        Resume();
    }       

    public override void Resume()
    {
        base.Resume();
        Hero.extraRestoreMagic ++;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        Hero.extraRestoreMagic --;
        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();
        if (isUsed) Suspend();
    }
}
