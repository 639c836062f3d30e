/*
 * Long-lived level skill that gives the hero a 0.2 attack-rate bonus once and removes it when the
 * skill ends. The constructor sets 99999 rounds, and Init applies the bonus on the first init.
 * EndWork reverses the bonus, and CheckWork removes the skill once it stops being active.
 */
using UnityEngine;

public class KillPalaceSkill : SkillBase
{
    public KillPalaceSkill()
    {
        isTargetActive = true;
        isTargetSelf = false;
        isClearByLevel = true;
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.round = 99999;
        skillAttr.skillName = "KillPalaceSkill";
        SetSkillAttr(skillAttr);
    }

    protected override bool Init()
    {
        if (!base.Init()) return false;
        if (!isUsed) 
        {
            SetEffect();
            isUsed = true;
        }
        return true;
    }

    public override bool CheckWork()
    {
        if (!CheckActive())
        {
            // InactiveDec is called first whenever the skill is inactive. If the counter reaches 0
            // on a living target and the skill is not target-active, the inactive behavior state
            // is removed before the skill removes itself.
            if (target.InactiveDec() == 0 && !this.isTargetActive && target.state != ActorState.eDied)
            {
                target.RemoveBehaviorState(ActorBehaviorState.eInActive);
            }
            RemoveSelf();
            return false;
        }
        return true;
    }

    public override void EndWork()
    {
        if (isUsed)
        {
            DisableEffect();
        }
    }

    public void SetEffect()
    {
        // Requires the target to be a Hero, since the as-cast yields null for any other actor.
        Hero hero = target as Hero;
        BaseAttribute abAttr = new BaseAttribute();
        abAttr.extAttr.atkRate = 0.2f;
        hero.AttrMaxEnhance(abAttr, true);
    }

    public void DisableEffect()
    {
        Hero hero = target as Hero;
        BaseAttribute abAttr = new BaseAttribute();
        abAttr.extAttr.atkRate = - 0.2f;
        hero.AttrMaxEnhance(abAttr, true);
    }
}
