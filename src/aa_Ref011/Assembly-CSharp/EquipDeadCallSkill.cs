/*
 * Strikes the target once with the owner's main-hand attack, sized from Intelligence. If that
 * kills a non-root target, a puppet is spawned in its place and becomes the skill's target. DoWork
 * then lasts while the puppet lives; once the puppet is gone or dead, or the base check fails,
 * DoWork hides it and drops it from the puppet list. A target that survives instead gets its round
 * counter reset to 0 and an immediate AutoWork.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipDeadCallSkill : MultiTargetsSkillBase
{
    protected Actor puppet;

    public EquipDeadCallSkill()
    {
        this.isTargetActive = true;
    }

    protected override bool Init()
    {
        if (!this.isUsed)
        {
            // The value is rounded up and floored at 1. For example, attr.val 0.3 with
            // Intelligence 7 gives 2.1, which becomes 3, and a product of 0 or less gives 1.
            int num = Mathf.CeilToInt(this.attr.val * (float)this.owner.Intelligence);
            if (num <= 0)
            {
                num = 1;
            }
            // The attack mode is refreshed from the main hand first so that the branch below picks
            // physical or magical damage; any other mode deals no hit.
            this.owner.SetAttackMode(EquipSlot.eMainHand);
            if (this.owner.attackMode == AttackMode.ePhysicalAttack)
            {
                this.target.BePhysicalAttacked(this.owner, num, EquipSlot.eMainHand, false, true);
            }
            else if (this.owner.attackMode == AttackMode.eMagicAttack)
            {
                this.target.BeMagicalAttacked(this.owner, num, this.owner.magicType, EquipSlot.eMainHand, false, true);
            }
            if (this.target.state == ActorState.eDied && !this.isRoot)
            {
                this.InitPuppet();
                this.puppet.ForceInit();
                this.target = this.puppet;
                if (!base.Init())
                {
                    return false;
                }
                this.isUsed = true;
            }
            else
            {
                if (!base.Init())
                {
                    return false;
                }
                this.currentRound = 0;
                this.AutoWork();
            }
        }
        return true;
    }

    public void InitPuppet()
    {
        Vector3 pos = this.target.transform.position;
        this.puppet = Puppet.GeneratorPuppet(pos);
        ((Monster)this.target).InitPuppet(ref this.puppet);
        GameData.usableGridList.Remove(MaskGrid.Pos2Det(pos));
    }

    public override bool DoWork()
    {
        if (!this.isUsed)
        {
            this.isUsed = true;
        }
        if (this.puppet == null || this.puppet.state == ActorState.eDied || !base.DoWork())
        {
            if (this.puppet)
            {
                this.puppet.gameObject.SetActive(false);
                GameData.puppetList.Remove(this.puppet);
            }
            return false;
        }
        return true;
    }
}
