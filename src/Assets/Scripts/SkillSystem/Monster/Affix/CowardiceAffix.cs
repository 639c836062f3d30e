/*
 * Penalises the owner when monsters die. It takes a snapshot of the global kill count on SetOwner,
 * and on each AutoWork that finds a higher count it costs hp, lowers the attack rate by 0.1 and
 * adds the attack-down debuff.
 */
using UnityEngine;

public class CowardiceAffix : EventAffixBase
{
    protected int preCount;

    public CowardiceAffix()
    {
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        preCount = GameData.killedMonsterCount;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork() || owner == null || owner.state == ActorState.eDied || isSuspend)
        {
            return false;
        }

        int diffVal = GameData.killedMonsterCount - preCount;
        // One penalty is applied per check, not per kill; for example, kills going from 3 to 5
        // apply it once.
        if (diffVal > 0)
        {
            preCount = GameData.killedMonsterCount;
            SetEffect(0.1f, 0.1f);
        }
        return true;
    }

    protected void SetEffect(float hpRate, float atkRate)
    {
        owner.LoseHpEx(hpRate, 1);
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = -atkRate;
        owner.AttrMaxEnhance(attr, true);
        owner.AddDebuffState(ActorDebuffState.eAtkDown, true);
    }
}
