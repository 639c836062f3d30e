/*
 * Keeps the owner in the eBlockCall buff state, adding it again on every run, and removes it when
 * the skill ends.
 */
using UnityEngine;

//Hero skill
public class BlockSkill : MultiTargetsSkillBase
{
    public BlockSkill()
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
        DoWork();
        return true;
    }
    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        // A round is used up only when owner.blockType equals eBlockCall; on any other run this
        // increment cancels the decrement made in base.DoWork.
        if (owner.blockType != ActorBuffState.eBlockCall)		//no attack time++
        {
            if (isUsed == true)
            {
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
        owner.AddBuffState(ActorBuffState.eBlockCall);
        return true;

    }
    public override void EndWork()
    {
        owner.RemoveBuffState(ActorBuffState.eBlockCall);
    }
}
