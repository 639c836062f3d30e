/*
 * Gives the owner the block-all buff state while the skill lasts, uses up a round only on runs
 * where the owner has an attacker, and removes the state when it ends.
 */
using UnityEngine;

//Hero skill
public class BlockAllSkill : MultiTargetsSkillBase
{
	public BlockAllSkill():base(){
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
        owner.AddBuffState(ActorBuffState.eBlockAll);
        // Runs once at setup so isUsed is set before any round is counted.
        DoWork();
        return true;
    }
    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (owner.attackActor == null)		//no attack time++
        {
            if (isUsed == true)
            {
			    // Undoes the decrement made in base.DoWork, so a run with no attacker leaves, say,
			    // 3 rounds at 3.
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
        owner.RemoveBuffState(ActorBuffState.eBlockAll);
    }
}
