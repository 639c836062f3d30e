/*
 * Combat affix holding a HeroStunSkill set up as root without release state. It points the skill
 * at the target with probability attr.triggerRate unless the target has eAllImmune.
 */
using UnityEngine;
/// <summary>
/// 临时定义和列举的词条，没有统一的编号和使用场景，
/// 之前的词条有一套统一的编号和使用场景，用词条编号索引和使用场景索引来确定具体的词条
/// </summary>
public class StunMAffix : CombatAttackAffixBase
{
    protected HeroStunSkill root;

    public StunMAffix()
    {
        root = new HeroStunSkill();
        root.isRoot = true;
        root.isSetReleaseState = false;
    }

    public override void SetAffixAttr(AffixBaseAttribute attr)
    {
        base.SetAffixAttr(attr);

        SkillBaseAttribute info = new SkillBaseAttribute();
        info.mpCost = 0;
        info.round = attr.round;
        // The skill receives only the round count at zero MP cost, with no value, so SetAffixAttr
        // and SetOwner must both run before AutoWork.
        root.SetSkillAttr(info);
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        root.SetOwner(actor);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork()) return false;
        if (CommonUtils.CheckRate(attr.triggerRate) && !target.IsHasBuffState(ActorBuffState.eAllImmune))
        {
            root.SetTarget(target);
        }
        
        Debug.Log("StunMAffix trigger!");
        return true;
    }
}
