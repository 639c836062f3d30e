/*
 * Reflects attacks. While HeroBounceSkill is active the owner cannot be hurt and carries a
 * BounceSkill affix. BounceSkill, a CombatBeAttackAffixBase, deals its target's own final damage
 * to that target as a main-hand physical hit.
 */
using UnityEngine;

public class BounceSkill : CombatBeAttackAffixBase
{
    public BounceSkill()
    {

    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // The damage is the target's own GetFinalDmg value, not the amount of any single hit.
        target.BePhysicalAttacked(owner, target.GetFinalDmg(EquipSlot.eUnknow), EquipSlot.eMainHand, false, true);

        Debug.Log("Bounce trigger!");

        return true;
    }
}

public class HeroBounceSkill : SkillBase
{
    protected BounceSkill rootSkill;

    public HeroBounceSkill()
    {
        isTargetSelf = true;
        isTargetActive = true;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        // Setup happens in Init rather than DoWork; the affix is built once and bound to the owner
        // through SetOwner.
        if (!isUsed)
        {
            isUsed = true;
            rootSkill = new BounceSkill();
            rootSkill.SetAffixAttr(new AffixBaseAttribute());
            rootSkill.SetOwner(owner);
            owner.AddBehavoirState(ActorBehaviorState.eCanNotBeHurted);
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eReflect, 1);
        }

        return true;
    }

    public override void EndWork()
    {
        base.EndWork();
        if (isUsed)
        {
            // Detaches the affix created in Init before the invulnerability state and reflect icon
            // are cleared.
            rootSkill.RemoveTarget();
            owner.RemoveBehaviorState(ActorBehaviorState.eCanNotBeHurted);
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eReflect, 0);
        }
    }
}
