/*
 * Adds affectVal to the current hero's dmgAllBuff each time AutoWork passes the base check and the
 * target has an attackActor, unless the hero holds a weaken, all or prop-based immunity. Static
 * totals record the summed change and the stack count, so that Cleaner can undo the change and the
 * debuff display can show the stack count.
 */
using UnityEngine;

public class WeakenAffix : DiedAffixBase
{
    /// <summary>
    /// Sum of every value applied, e.g. two hits of -5 give -10, which Cleaner reverses.
    /// </summary>
    public static int weakenVal = 0;
    public static int overlapCount;

    public WeakenAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork() || target.attackActor == null || !SetEffect((int)affectVal))
        {
            return false;
        }
        Debug.Log("WeakenAffix trigger!");
        return true;
    }

    public static bool SetEffect(int val)
    {
        Hero hero = Hero.GetCurHero();
        if (hero.IsHasBuffState(ActorBuffState.eWeakenImmune) || hero.IsHasBuffState(ActorBuffState.eAllImmune) || hero.IsHasBuffState(ActorBuffState.eDebuffAntiByProp))
        {
            return false;
        }
        Hero.GetCurHero().dmgAllBuff += val;
        weakenVal += val;
        overlapCount++;
        BuffManagerBase.GetInstance().setDeBuff( ActorDebuffState.eWeaken, overlapCount );
        return true;
    }

    public static void Cleaner()
    {
        Hero.GetCurHero().dmgAllBuff += -1 * weakenVal;
        Reset();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eWeaken, overlapCount); 
    }

    public static void Reset()
    {        
        weakenVal = 0;
        overlapCount = 0;
    }

    /// <summary>
    /// Only refreshes the debuff display from the stored stack count.
    /// </summary>
    public static void ForceInit()
    {
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eWeaken, overlapCount); 
    }
}
