/*
 * Each round, raises the owner's maximum hp and extra damage by affectVal. Running totals are kept
 * so that Suspend can subtract exactly what was added and clear both up states.
 */
using UnityEngine;

public class AngerAffix : RoundAffixBase
{
    /// <summary>
    /// Accumulated bonuses; for example, affectVal 3 over three growth rounds gives 9 each, and
    /// Suspend applies -9 to both.
    /// </summary>
    protected int totalHpVal;
    protected int totalAtkVal;

    public AngerAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.state != ActorState.eDied && !isSuspend)
        {
            // The first live round after construction only arms the affix, so growth starts on the
            // following round.
            if (isUsed)
            {
                totalHpVal += (int)affectVal;
                int atkVal = (int)affectVal;
                if (!owner.IsHasBehaviorState(ActorBehaviorState.eAtkCanNotBeUp))
                {
                    totalAtkVal += atkVal;
                }
                else
                {
                    // While the owner cannot gain attack, the attack bonus is skipped, but hp
                    // still grows.
                    atkVal = 0;
                }
                SetEffect((int)affectVal, atkVal);

                owner.AddBuffState(ActorBuffState.eAtkUp);
                owner.AddBuffState(ActorBuffState.eHpUp);
            }
            else
            {
                isUsed = true;
            }
        }

        return true;
    }

    public override void Resume()
    {
        base.Resume();
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        SetEffect(-1 * totalHpVal, -1 * totalAtkVal);
        owner.RemoveBuffState(ActorBuffState.eAtkUp);
        owner.RemoveBuffState(ActorBuffState.eHpUp);
        totalHpVal = 0;
        totalAtkVal = 0;
        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }

    protected void SetEffect(int extraHp, int extraDmg)
    {
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.hp = extraHp;
        baseAttr.extAttr.dmgExtra = extraDmg;
        owner.AttrMaxEnhance(baseAttr, true);
    }
}
