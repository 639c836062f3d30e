/*
 * Makes the owner unable to be hurt while monsters that do not share hp remain, and handles hits
 * on it through an inner DmgTransferExAffix given the same attribute and owner. CheckWork recounts
 * on Resume and on every AutoWork.
 */
using UnityEngine;
using System.Collections.Generic;

public class DmgTransferAffix : EventAffixBase
{
    protected DmgTransferExAffix dmgTransfer;

    public DmgTransferAffix()
    {
        dmgTransfer = new DmgTransferExAffix();
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        dmgTransfer.SetAffixAttr(attr);
        dmgTransfer.SetOwner(actor);
        ((MonsterBase)actor).isShareHp = true;
        // Resume runs after isShareHp is set, so its first CheckWork already counts the owner as
        // sharing.
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (isUsed && !isSuspend)
        {
            CheckWork();
        }
        return true;
    }

    protected void CheckWork()
    {
        int count = 0;
        List<Monster> monsterList = GameData.GetAvailableMonsterList();
        foreach (var item in monsterList)
        {
            if (item.isShareHp)
            {
                ++count;
            }
        }
        // Protection drops when every available monster shares hp or the owner has the forced-hurt
        // debuff, and that debuff is removed as well. For example, 4 monsters with 1 sharer leave
        // 3 others, so the owner keeps eCanNotBeHurted.
        if (monsterList.Count - count <= 0 || owner.IsHasDebuffState(ActorDebuffState.eForceBeHurted))
        {
            owner.RemoveDebuffState(ActorDebuffState.eForceBeHurted);
            owner.RemoveBehaviorState(ActorBehaviorState.eCanNotBeHurted);
        }
        else
        {
            owner.AddBehavoirState(ActorBehaviorState.eCanNotBeHurted);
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
        owner.RemoveDebuffState(ActorDebuffState.eForceBeHurted);
        owner.RemoveBehaviorState(ActorBehaviorState.eCanNotBeHurted);
        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }
}
