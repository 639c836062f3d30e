/*
 * Self-targeted prop that sets up a shared UndeadExSkill for the hero. It builds a zero-cost
 * attribute whose round count is effectVal, marks the skill as root, and binds it to the hero as
 * owner and to this target.
 */
using UnityEngine;

public class CrossSkill : PropSkillBase
{
    public CrossSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            SkillBaseAttribute abAttr = new SkillBaseAttribute();
            abAttr.mpCost = 0;
            abAttr.round = (int)this.attr.effectVal;
            root.isRoot = true;
            root.isSetReleaseState = false;
            root.SetSkillAttr(abAttr);
            root.SetOwner(Hero.GetCurHero());
            root.SetTarget(target);
            SkillFxManager.ShowPropCrossFx();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Static, so every CrossSkill instance configures the same UndeadExSkill, and a later use
    /// reconfigures it.
    /// </summary>
    protected static UndeadExSkill root = new UndeadExSkill();
}
