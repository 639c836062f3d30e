/*
 * Gives the owner extra damage that grows with the game's skull count, applying only the increase
 * since the last check. preCount remembers how much of the count has already been turned into
 * damage. AutoWork and Resume call CheckWork, and UnInit removes the accumulated bonus by applying
 * affectVal times preCount with the sign flipped.
 */
using UnityEngine;

public class SkullAffix : EventAffixBase
{
    /// <summary>
    /// Skull count already converted into bonus damage; starts at zero.
    /// </summary>
    protected int preCount;

    public SkullAffix()
    {
        isClearByLevel = true;
    }

    public override void SetOwner( Actor actor )
    {
        base.SetOwner( actor );
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }        

        if (isUsed && !isSuspend && owner.state != ActorState.eDied)
        {
            CheckWork();
        }
        return true;
    }

    protected void CheckWork()
    {
        int newSkullCount = GameData.GetSkullCount();
        int diff = newSkullCount - preCount;
        // Example: affectVal 3, preCount 2 and a new count of 5 give a diff of 3, which adds 9
        // damage. While attack increases are blocked, preCount stays unchanged, so the gap is
        // applied once the block lifts.
        if (diff > 0 && !owner.IsHasBehaviorState(ActorBehaviorState.eAtkCanNotBeUp))
        {
            SetEffect((int)affectVal * diff);
            owner.AddBuffState(ActorBuffState.eAtkUp);
            preCount = newSkullCount;
        }
    }

    public override void Resume()
    {
        base.Resume();
        CheckWork();
        isUsed = true;
    }    

    public override void Suspend()
    {
        base.Suspend();
        isUsed = false;
    }

    protected override void UnInit()
    {
        SetEffect((int)affectVal * preCount * -1);
        owner.RemoveBuffState(ActorBuffState.eAtkUp);
        preCount = 0;

        Suspend();
        base.UnInit();
    }

    /// <summary>
    /// The value is a delta fed to AttrMaxEnhance, so a negative argument takes bonus damage away.
    /// </summary>
    protected void SetEffect(int extraDmg)
    {
        BaseAttribute attributes = new BaseAttribute();
        attributes.extAttr.dmgExtra = extraDmg;
        owner.AttrMaxEnhance(attributes, true);        
    }
}
