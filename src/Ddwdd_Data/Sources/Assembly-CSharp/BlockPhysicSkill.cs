/*
 * Makes the owner immune to physical damage through the ePhysicalImmune buff state and a matching
 * BuffManagerBase flag, set to 1 at setup and 0 at the end. Rounds are used up only when an
 * attacker is present and does not use magic attack mode.
 */
using UnityEngine;

//Hero skill
public class BlockPhysicSkill : MultiTargetsSkillBase
{
    public BlockPhysicSkill()
    {
        isTargetSelf = true;
        isTargetActive = true;
        buffType = BuffType.eBuff;
	}
    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        owner.AddBuffState(ActorBuffState.ePhysicalImmune);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.ePhysicalImmune, 1);
        DoWork();
        return true;
    }
    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (owner.attackActor == null || owner.attackActor.attackMode == AttackMode.eMagicAttack)		//no attack time++
        {
            if (isUsed == true)
            {
                // Undoes the decrement made in base.DoWork, so a run with no attacker, or with a
                // magic attacker, leaves the round count unchanged.
                currentRound++;
            }
        }

        if (isUsed == false && isOverlap == false)
        {
            isUsed = true;
        }
        else if (isUsed == false && isOverlap == true)
        {
            isUsed = true;
        }
        return true;

    }
    public override void EndWork()
    {
        owner.RemoveBuffState(ActorBuffState.ePhysicalImmune);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.ePhysicalImmune, 0);
    }
}
