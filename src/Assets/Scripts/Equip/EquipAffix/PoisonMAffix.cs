/*
 * Combat affix that wraps a PoisonSkill, flagged as root and not setting release state, and
 * applies it to the target with probability attr.triggerRate. SetAffixAttr gives the skill the
 * round count and affectVal at zero MP cost. SetOwner forwards the owner to the skill, so both
 * must run before AutoWork.
 */
using UnityEngine;
/// <summary>
/// 临时定义和列举的词条，没有统一的编号和使用场景，
/// 之前的词条有一套统一的编号和使用场景，用词条编号索引和使用场景索引来确定具体的词条
/// </summary>
public class PoisonMAffix : CombatAttackAffixBase
{
    protected PoisonSkill root;

    public PoisonMAffix()
    {
        root = new PoisonSkill();
        root.isRoot = true;
        root.isSetReleaseState = false;
    }


    public override void SetAffixAttr(AffixBaseAttribute attr)
    {
        base.SetAffixAttr(attr);

        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        skillAttr.round = attr.round;
        skillAttr.val = affectVal;
        root.SetSkillAttr(skillAttr);
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        // The cast throws when the owner is not a Hero.
        root.SetOwner((Hero)actor);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork()) return false;
        // Targets with eAllImmune, ePoisonImmune or eDebuffAntiByProp are skipped, but the call
        // still returns true.
        if (CommonUtils.CheckRate(attr.triggerRate) && !target.IsHasBuffState(ActorBuffState.eAllImmune)
            && !target.IsHasBuffState(ActorBuffState.ePoisonImmune) && !target.IsHasBuffState(ActorBuffState.eDebuffAntiByProp))
        {
            root.SetTarget(target);
        }
        
        Debug.Log("PoisonMAffix trigger!");
        return true;
    }
}
