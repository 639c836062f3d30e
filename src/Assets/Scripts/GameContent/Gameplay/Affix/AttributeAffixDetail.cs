/*
 * Concrete affix effects, built on three base classes. Attribute affixes override SetEffect. Each
 * one puts its value into one field of a new BaseAttribute and passes it to target.AttrMaxEnhance
 * together with the isAutoRefresh flag from the constructor. Combat affixes override AutoWork:
 * they return false when the base check fails, and otherwise deal damage, reduce armor or attach a
 * root skill to target and return true. Grid-round affixes act on the monster bound to the static
 * GridRoundAffixBase.targetGrid, which all of them share. BleedMAffix and FrostMAffix forward
 * SetAffixAttr and SetOwner to a root skill they own, so that skill is set up through the affix.
 */
using UnityEngine;

public class ArmorAffix : AttributeAffixBase
{
    /// <summary>
    /// The autoRefresh flag is stored and later passed as the second argument of AttrMaxEnhance
    /// each time SetEffect runs.
    /// </summary>
    public ArmorAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            // A new BaseAttribute is built on every call, and only the armor field is set here, so
            // AttrMaxEnhance receives just this one change.
            BaseAttribute bAttr = new BaseAttribute();
            // The cast truncates toward zero, so a value of 3.9 gives 3 armor and -2.7 gives -2.
            bAttr.extAttr.armor = (int)val;
            target.AttrMaxEnhance(bAttr, isAutoRefresh);

            Debug.Log("ArmorAffix trigger!");
        }
    }
}

public class ArmorIgnorAffix : AttributeAffixBase
{

    public ArmorIgnorAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
        // isTargetSelf is set to true here, while the other constructors in this file leave it
        // untouched.
        isTargetSelf = true;

    }

    /// <summary>
    /// The buff state is added after base.SetTarget has run, so it goes on the actor the base
    /// method left in target.
    /// </summary>
    public override void SetTarget(Actor actor)
    {
        base.SetTarget(actor);
        target.AddBuffState(ActorBuffState.eArmorIgnorByWeapon);
    }

    /// <summary>
    /// This undoes SetTarget: the eArmorIgnorByWeapon state added there is removed here after the
    /// base removal runs.
    /// </summary>
    public override void RemoveTarget()
    {
        base.RemoveTarget();
        target.RemoveBuffState(ActorBuffState.eArmorIgnorByWeapon);
    }

}
public class ArmorRateAffix : AttributeAffixBase
{

    public ArmorRateAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute bAttr = new BaseAttribute();
            // armorRate is a float, so the value passes unchanged, while ArmorAffix truncates its
            // value to int.
            bAttr.extAttr.armorRate = val;
            target.AttrMaxEnhance(bAttr, isAutoRefresh);

            Debug.Log("ArmorRateAffix trigger!");
        }
    }
}
public class ArmorSunderAffix : CombatAttackAffixBase
{
    public ArmorSunderAffix()
    { }


    /// <summary>
    /// When the base check fails, nothing happens and false is returned. Otherwise armor is lost
    /// and true is returned.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // affectVal is truncated, so 4.6 removes 4 armor.
        target.LoseArmor((int)affectVal);
		SkillFxManager.ShowShieldBrokenFx();
        Debug.Log("ArmorSunderAffix trigger!");
        return true;
    }
}


public class ArmorSunderExAffix : GridRoundAffixBase
{
    public ArmorSunderExAffix()
    { }
    
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // targetGrid is static and shared by every grid-round affix. The effect needs a grid that
        // is bound to an object of monster type while this affix is not suspended. When these
        // conditions fail, the log still runs and true is still returned.
        if (GridRoundAffixBase.targetGrid != null && GridRoundAffixBase.targetGrid.bindObject != null
        && GridRoundAffixBase.targetGrid.bindType == MaskGridBindType.eMonster && !isSuspend)
        {
            Monster monster = GridRoundAffixBase.targetGrid.bindObject.GetComponent<Monster>();
            // The int overload receives the negated, truncated value, so an affectVal of 2.5
            // passes -2.
            monster.ArmorEnhance(-1 * (int)affectVal);
            monster.AddDebuffState(ActorDebuffState.eArmorSunder);
        }
        Debug.Log("ArmorSunderRateAffix trigger!");
        return true;
    }
}

public class ArmorSunderRateAffix : GridRoundAffixBase
{
    public ArmorSunderRateAffix()
    { }


    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (GridRoundAffixBase.targetGrid != null && GridRoundAffixBase.targetGrid.bindObject != null
        && GridRoundAffixBase.targetGrid.bindType == MaskGridBindType.eMonster && !isSuspend)
        {
            BaseAttribute bAttr = new BaseAttribute();
            bAttr.extAttr.armorRate = -1.0f * affectVal;
            Monster monster = GridRoundAffixBase.targetGrid.bindObject.GetComponent<Monster>();
            // The float overload keeps fractions, so an affectVal of 0.15 passes -0.15 with no
            // truncation.
            monster.ArmorEnhance(-1.0f * affectVal);
            monster.AddDebuffState(ActorDebuffState.eArmorSunder);
        }
        Debug.Log("ArmorSunderRateAffix trigger!");
        return true;
    }
}

public class AttackDmgAffix : CombatAttackAffixBase
{
    public AttackDmgAffix()
    { }


    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // CeilToInt rounds up, so 2.1 deals 3 damage while 2.0 deals 2.
        target.BePhysicalAttacked(owner, Mathf.CeilToInt(affectVal), EquipSlot.eMainHand);
        Debug.Log("AttackDmgAffix trigger!");
        return true;
    }
}

public class AttackDmgByMpAffix : CombatAttackAffixBase
{
    public AttackDmgByMpAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // The damage equals the owner's current Mp rounded up, so 0.4 Mp gives 1 damage. When Mp
        // is zero or below, no attack is made, but true is still returned.
        int val = Mathf.CeilToInt(owner.Mp);
        if(val > 0)
        {
            target.BePhysicalAttacked(owner, val, EquipSlot.eMainHand);
        }

        Debug.Log("AttackDmgByMpAffix trigger!");
        return true;
    }
}

public class AttackRateAffix : AttributeAffixBase
{

    public AttackRateAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute bAttr = new BaseAttribute();
            bAttr.extAttr.atkRate = val;
            target.AttrMaxEnhance(bAttr, isAutoRefresh);

            Debug.Log("AttackRateAffix trigger!");
        }
    }
}

public class BleedMAffix : CombatAttackAffixBase
{
    /// <summary>
    /// The same skill instance is reused on every trigger. The constructor configures it once, and
    /// later calls only change its attributes, owner and target.
    /// </summary>
    protected BleedingSkill root;

    public BleedMAffix()
    {
        root = new BleedingSkill();
        root.isRoot = true;
        root.isSetReleaseState = false;
    }

    public override void SetAffixAttr(AffixBaseAttribute attr)
    {
        base.SetAffixAttr(attr);
        // A new skill attribute set is built each time with mpCost 0. affectVal is read after
        // base.SetAffixAttr has run, so it reflects whatever that call set.
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        skillAttr.round = attr.round;
        skillAttr.val = affectVal;
        root.SetSkillAttr(skillAttr);
    }

    /// <summary>
    /// The skill's owner is kept the same as the affix owner.
    /// </summary>
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        root.SetOwner(actor);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // The skill applies only when the chance roll on attr.triggerRate succeeds and the target
        // has neither the all-immune nor the bleeding-immune state. When this fails, true is still
        // returned.
        if (CommonUtils.CheckRate(attr.triggerRate)
            && !target.IsHasBuffState(ActorBuffState.eAllImmune)
            && !target.IsHasBuffState(ActorBuffState.eBleedingImmune))
        {
            // Calling SetTarget on the root skill is what applies the bleeding to the target.
            root.SetTarget(target);
        }
        Debug.Log("BleedMAffix trigger!");
        return true;
    }
}

public class BlockAffix : AttributeAffixBase
{

    public BlockAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute bAttr = new BaseAttribute();
            bAttr.extAttr.blkRate = val;
            target.AttrMaxEnhance(bAttr, isAutoRefresh);

            Debug.Log("BlockAffix trigger!");
        }
    }
}
public class BounceAffix : CombatBeAttackAffixBase
{
    public BounceAffix()
    { }


    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // The reflected damage is half of the owner's PreArmor, rounded up, so 5 gives 3 and 4
        // gives 2. When PreArmor is zero or below, no damage is dealt.
        if(owner.PreArmor > 0)
        {
            int val = Mathf.CeilToInt(owner.PreArmor / 2.0f);
            target.BePhysicalAttacked(owner, val, EquipSlot.eMainHand);
        }        
        Debug.Log("Bounce Affix trigger! Dmg = " + affectVal );
        return true;
    }
}

public class CoinAffix : AttributeAffixBase
{

    public CoinAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute bAttr = new BaseAttribute();
            bAttr.extAttr.coinRate = val;
            target.AttrMaxEnhance(bAttr, isAutoRefresh);

            Debug.Log("CoinAffix trigger!");
        }
    }
}

public class CriticalAffix : AttributeAffixBase
{

    public CriticalAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute bAttr = new BaseAttribute();
            bAttr.extAttr.criticalAtkRate = val;
            target.AttrMaxEnhance(bAttr, isAutoRefresh);

            Debug.Log("Critical Affix trigger!");
        }
    }
}

public class DexAffix : AttributeAffixBase
{

    public DexAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute bAttr = new BaseAttribute();
            // dex is an int field, so the value is truncated, and 7.8 becomes 7.
            bAttr.dex = (int)val;
            target.AttrMaxEnhance(bAttr, isAutoRefresh);

            Debug.Log("DexAffix trigger!");
        }
    }
}

public class ElementalFireAffix : CombatAttackAffixBase
{
    public ElementalFireAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // The four elemental affixes differ only in the MagicType they pass. Each deals the
        // ceiling of affectVal through the main-hand slot.
        target.BeMagicalAttacked(owner, Mathf.CeilToInt(affectVal), MagicType.eFire, EquipSlot.eMainHand);
        Debug.Log("ElementalFireAffix trigger!");
        return true;
    }
}

public class ElementalFrostAffix : CombatAttackAffixBase
{
    public ElementalFrostAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.BeMagicalAttacked(owner, Mathf.CeilToInt(affectVal), MagicType.eFrost, EquipSlot.eMainHand);

        Debug.Log("ElementalFrostAffix trigger!");
        return true;
    }
}

public class ElementalPoisonAffix : CombatAttackAffixBase
{
    public ElementalPoisonAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.BeMagicalAttacked(owner, Mathf.CeilToInt(affectVal), MagicType.ePoison, EquipSlot.eMainHand);

        Debug.Log("ElementalPoisonAffix trigger!");
        return true;
    }
}

public class ElementalThunderAffix : CombatAttackAffixBase
{
    public ElementalThunderAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.BeMagicalAttacked(owner, Mathf.CeilToInt(affectVal), MagicType.eThunder, EquipSlot.eMainHand);

        Debug.Log("ElementalThunderAffix trigger!");
        return true;
    }
}

public class ExpAffix : AttributeAffixBase
{

    public ExpAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute bAttr = new BaseAttribute();
            // expRate takes the float value unchanged.
            bAttr.extAttr.expRate = val;

            target.AttrMaxEnhance(bAttr, isAutoRefresh);

            Debug.Log("ExpAffix trigger!");
        }
    }
}

public class FrostMAffix : CombatAttackAffixBase
{
    /// <summary>
    /// This works the same way as BleedMAffix, except that only mpCost and round are copied into
    /// the skill attributes.
    /// </summary>
    protected HeroFrostSkill root;

    public FrostMAffix()
    {
        root = new HeroFrostSkill();
        root.isRoot = true;
        root.isSetReleaseState = false;
    }

    public override void SetAffixAttr(AffixBaseAttribute attr)
    {
        base.SetAffixAttr(attr);
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        skillAttr.round = attr.round;

        root.SetSkillAttr(skillAttr);
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        root.SetOwner(actor);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // Only the all-immune state is checked here. There is no frost-specific immunity check.
        if (CommonUtils.CheckRate(attr.triggerRate) && !target.IsHasBuffState(ActorBuffState.eAllImmune))
        {
            root.SetTarget(target);
        }

        Debug.Log("FrostMAffix trigger!");
        return true;
    }
}
