/*
 * Works like the curse: each trigger with an attacking actor raises the hero's damage taken from
 * all debuffs by affectVal, unless the hero has etch, all or prop immunity. Shared static totals
 * let Cleaner subtract everything at once and reset the stack icon.
 */
using UnityEngine;

public class EtchAffix : DiedAffixBase
{
    public static int overlapCount = 0;
    public static int etchVal = 0;

    public EtchAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork() || target.attackActor == null || !SetEffect((int)affectVal))
        {
            return false;
        }
        Debug.Log("EtchAffix trigger!");

        return true;
    }

    public static bool SetEffect(int val)
    {
        Hero hero = Hero.GetCurHero();
        if (hero.IsHasBuffState(ActorBuffState.eEtchImmune) || hero.IsHasBuffState(ActorBuffState.eAllImmune) || hero.IsHasBuffState(ActorBuffState.eDebuffAntiByProp))
        {
            return false;
        }
        Hero.GetCurHero().takeDmgAllDebuff += val;
        etchVal += val;
        ++overlapCount;

        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eEtch, overlapCount);
        return true;
    }

    public static void Cleaner()
    {
        Hero.GetCurHero().takeDmgAllDebuff += -1 * etchVal;
        Reset();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eEtch, overlapCount);
    }

    public static void Reset()
    {
        etchVal = 0;
        overlapCount = 0;
    }

    /// <summary>
    /// Only refreshes the icon; the stored value is not applied to the hero again.
    /// </summary>
    public static void ForceInit()
    {
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eEtch, overlapCount);
    }
}
