/*
 * Adds the current skull count to the current hero's dmgAllBuff and tracks the amount added so far
 * in curSkull. AutoWork adds only the increase since the last update. UnInit and ResetTarget
 * subtract the whole tracked amount and reset it to zero.
 */
using UnityEngine;

public class HeroAtkUpBySkullSkill : EventAffixBase
{
    protected int curSkull;

    public HeroAtkUpBySkullSkill()
    {
        this.isTargetSelf = true;
        this.isResetByLevel = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (!this.isUsed)
        {
            this.isUsed = true;
        }
        this.UpdateAtk();
        return true;
    }

    protected void UpdateAtk()
    {
        int skullCount = GameData.GetSkullCount();
        // Only growth counts. For example, with curSkull at 3 and a count of 5, the buff rises by
        // 2 and 5 is stored, while a lower count changes nothing.
        int num = skullCount - this.curSkull;
        if (num > 0)
        {
            Hero.GetCurHero().dmgAllBuff += num;
            this.curSkull = skullCount;
        }
    }

    protected override void UnInit()
    {
        base.UnInit();
        Hero.GetCurHero().dmgAllBuff -= this.curSkull;
        this.curSkull = 0;
        this.isUsed = false;
    }

    public override void ResetTarget()
    {
        base.ResetTarget();
        Hero.GetCurHero().dmgAllBuff -= this.curSkull;
        this.curSkull = 0;
    }
}
