/*
 * Curses the hero when the base trigger fires and the target has an attacking actor. The static
 * state is shared by all instances. Each curse adds affectVal to the hero's max hp and one stack
 * to the debuff icon, unless the hero has curse, all or prop immunity.
 */
using UnityEngine;

public class CurseAffix : DiedAffixBase
{
    public static int overlapCount = 0;
    /// <summary>
    /// Running sum of all applied curse values; for example, two curses of value v give 2v, which
    /// Cleaner reverses by applying -2v.
    /// </summary>
    public static int curseVal;

    public CurseAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork() || target.attackActor == null || !SetEffect((int)affectVal))
        {
            return false;
        }
        Debug.Log("CurseAffix trigger!");

        return true;
    }

    public static bool SetEffect(int val)
    {
        Hero hero = Hero.GetCurHero();
        if (hero.IsHasBuffState(ActorBuffState.eCurseImmune) || hero.IsHasBuffState(ActorBuffState.eAllImmune) || hero.IsHasBuffState(ActorBuffState.eDebuffAntiByProp))
        {
            return false;
        }
        BaseAttribute attr = new BaseAttribute();
        attr.hp += val;
        hero.AttrMaxEnhance(attr, true);

        curseVal += val;
        ++overlapCount;

        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eCurse, overlapCount);
        return true;
    }

    /// <summary>
    /// Reapplies the stored total to the hero without changing the counters.
    /// </summary>
    public static void ForceInit()
    {
        BaseAttribute attr = new BaseAttribute();
        attr.hp += curseVal;
        Hero.GetCurHero().AttrMaxEnhance(attr, true);
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eCurse, overlapCount);
    }

    public static void Cleaner()
    {
        BaseAttribute attr = new BaseAttribute();
        attr.hp += -1 * curseVal;
        Hero.GetCurHero().AttrMaxEnhance(attr, true);
        Reset();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eCurse, overlapCount);
    }

    public static void Reset()
    {
        curseVal = 0;
        overlapCount = 0;
    }
}
