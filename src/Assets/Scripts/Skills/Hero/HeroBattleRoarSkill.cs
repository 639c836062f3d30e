/*
 * Temporarily raises the hero's max HP rate by 0.18 and armor rate by 0.15 and shows the
 * battle-roar buff icon. DoWork applies this only when neither isUsed nor isOverlap is set.
 * EndWork applies the same values negated, and only when isUsed is set, so the two cancel exactly.
 */
using UnityEngine;

public class HeroBattleRoarSkill : SkillBase
{
    public HeroBattleRoarSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    protected void SetEffect(float hpRate, float armorRate)
    {
        // target is cast to Hero, so this skill must target the hero.
        Hero owner = (Hero)target;
        var attr = new BaseAttribute();
        attr.extAttr.hpRate = hpRate;
        attr.extAttr.armorRate = armorRate;
        owner.AttrMaxEnhance(attr, true);
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed && !isOverlap)
        {
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eBattleRoar, 1);
            SetEffect(0.18f, 0.15f);
            isUsed = true;
        }
        
        return true;
    }

    public override void EndWork()
    {
        if (isUsed)
        {
            SetEffect(-0.18f, -0.15f);
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eBattleRoar, 0);
        }
    }
}
