/*
 * Temple buffs for the hero. GenerateTempleSkillByAttrbute picks a subclass by TempleType, and the
 * TempleSkillBase constructor turns the TempleAttribute into skill attributes. On the first
 * successful Init, SetEffect is applied once; when base AutoWork later returns false,
 * DisableEffect undoes it. Most subclasses change a stat through hero.AttrMaxEnhance, adding an
 * amount in SetEffect and the same amount with the opposite sign in DisableEffect, so each pair
 * has to stay an exact mirror. The life and magic restores are one-shot and have nothing to undo.
 */
using UnityEngine;

/// <summary>
/// Adds 1.0 to the hero's armorRate while active and removes it when the buff ends.
/// </summary>
public class TempleSkillArmor : TempleSkillBase {
    public TempleSkillArmor(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        // target must be a Hero for this cast, as in every subclass here.
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.armorRate = 1.0f;
        hero.AttrMaxEnhance(baseAttr);
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.armorRate = -1.0f;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("armor restore to normal");
    }

    public override bool DoWork() {
        if (!base.DoWork()) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Skill attributes copied from a temple entry: id, name, detail and round. The private constructor
/// means one can only be built from a TempleAttribute.
/// </summary>
public class TempleSkillAttribute : SkillBaseAttribute {
    private TempleSkillAttribute() {

    }

    public TempleSkillAttribute(TempleAttribute attr) {
        id = attr.id;
        skillName = attr.name;
        skillDetail = attr.detail;
        round = attr.round;
    }
}

public class TempleSkillBase : SkillBase {
    /// <summary>
    /// The TempleType this skill was created for.
    /// </summary>
    public TempleType type;

    private TempleSkillBase() {

    }

    public TempleSkillBase(TempleAttribute attr) {
        isTargetActive = true;
        isTargetSelf = false;
        this.type = attr.type;
        // The copied attributes are installed right away, so round comes from the temple entry.
        TempleSkillAttribute armorAttr = new TempleSkillAttribute(attr);
        SetSkillAttr(armorAttr);
    }

    /// <summary>
    /// Base Init has to succeed first. isUsed makes SetEffect run only once per skill instance even
    /// if Init runs again, and AuxiliaryBase.StatisticsAuxiliary is called alongside it.
    /// </summary>
    protected override bool Init() {
        if (!base.Init()) {
            return false;
        }

        if (!isUsed) {
            SetEffect();
            isUsed = true;
            AuxiliaryBase.StatisticsAuxiliary();
        }

        return true;
    }

    /// <summary>
    /// A false result from base AutoWork marks the end of the buff: DisableEffect reverts the
    /// change and false is passed on.
    /// </summary>
    public override bool AutoWork() {
        if (!base.AutoWork()) {
            DisableEffect();
            return false;
        }

        return true;
    }

    /// <summary>
    /// Empty by default; subclasses with nothing to apply or undo keep these bodies empty.
    /// </summary>
    public virtual void SetEffect() {

    }

    public virtual void DisableEffect() {

    }

    /// <summary>
    /// Handles five types: eLife, eMana, eRune, eMoney and eResist. Any other type returns null, so
    /// callers must check the result.
    /// </summary>
    public static TempleSkillBase GenerateTempleSkillByAttrbute(TempleAttribute attr) {
        TempleSkillBase skill = null;
        switch (attr.type) {
            case TempleType.eLife:
                skill = new TempleSkillLife(attr);
                break;
            case TempleType.eMana:
                skill = new TempleSkillMagic(attr);
                break;
            case TempleType.eRune:
                skill = new TempleSkillRune(attr);
                break;
            case TempleType.eMoney:
                skill = new TempleSkillMoney(attr);
                break;
            case TempleType.eResist:
                skill = new TempleSkillResist(attr);
                break;
        }
        return skill;
    }
}

/// <summary>
/// Adds 1.0 to atkRate while active and removes it when the buff ends.
/// </summary>
public class TempleSkillCombat : TempleSkillBase {
    public TempleSkillCombat(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.atkRate = 1.0f;
        hero.AttrMaxEnhance(baseAttr);
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.atkRate = -1.0f;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("attack restore to normal");
    }

    public override bool DoWork() {
        if (!base.DoWork()) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Applies nothing; disabling it only writes a log line.
/// </summary>
public class TempleSkillExp : TempleSkillBase {
    public TempleSkillExp(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {

    }

    public override void DisableEffect() {
        Debug.Log("experience restore to normal");
    }
}

/// <summary>
/// Adds 1.0 to resistRate and removes it afterwards, the same field the frost, poison and thunder
/// buffs change.
/// </summary>
public class TempleSkillFire : TempleSkillBase {
    public TempleSkillFire(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = 1.0f;
        hero.AttrMaxEnhance(baseAttr);
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = -1.0f;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("fire defense restore to normal");
    }

    public override bool DoWork() {
        if (!base.DoWork()) {
            return false;
        }
        return true;
    }
}

public class TempleSkillFrost : TempleSkillBase {
    public TempleSkillFrost(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = 1.0f;
        hero.AttrMaxEnhance(baseAttr);
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = -1.0f;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("frost defense restore to normal");
    }

    public override bool DoWork() {
        if (!base.DoWork()) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Fully restores the hero's HP once and shows a toast; there is nothing to undo.
/// </summary>
public class TempleSkillLife : TempleSkillBase {
    public TempleSkillLife(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        hero.ForceRestoreAllHp();
        CommonTooltip.Instance.ShowToast(Localization.Get("at_resume_life"));
    }

    public override void DisableEffect() {

    }
}

/// <summary>
/// Fully restores the hero's magic once and shows a toast; there is nothing to undo.
/// </summary>
public class TempleSkillMagic : TempleSkillBase {
    public TempleSkillMagic(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        hero.RestoreAllMagic();
        CommonTooltip.Instance.ShowToast(Localization.Get("at_resume_magic"));
    }

    public override void DisableEffect() {

    }
}

/// <summary>
/// Adds 1.0 to coinRate and shows a toast; the same 1.0 is subtracted when the buff ends.
/// </summary>
public class TempleSkillMoney : TempleSkillBase {
    public TempleSkillMoney(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.coinRate = 1.0f;
        hero.AttrMaxEnhance(baseAttr);
        CommonTooltip.Instance.ShowToast(Localization.Get("at_money_get_up"));
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.coinRate = -1f;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("GF restore to normal");
    }
}

public class TempleSkillPoison : TempleSkillBase {
    public TempleSkillPoison(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = 1.0f;
        hero.AttrMaxEnhance(baseAttr);
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = -1.0f;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("poison resist restore to normal");
    }

    public override bool DoWork() {
        if (!base.DoWork()) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Adds 0.5 to resistRate and shows a toast; DisableEffect subtracts exactly 0.5.
/// </summary>
public class TempleSkillResist : TempleSkillBase {
    public TempleSkillResist(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = 0.5f;
        hero.AttrMaxEnhance(baseAttr);
        CommonTooltip.Instance.ShowToast(Localization.Get("at_resist_up"));
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = -0.5f;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("Resist restore to normal");
    }
}

/// <summary>
/// Adds 100 to mf and shows a toast; DisableEffect subtracts the same 100.
/// </summary>
public class TempleSkillRune : TempleSkillBase {
    public TempleSkillRune(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.mf = 100;
        hero.AttrMaxEnhance(baseAttr);
        CommonTooltip.Instance.ShowToast(Localization.Get("at_luck_up"));
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.mf = -100;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("MF restore to normal");
    }
}

public class TempleSkillThunder : TempleSkillBase {
    public TempleSkillThunder(TempleAttribute attr) : base(attr) {

    }

    public override void SetEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = 1.0f;
        hero.AttrMaxEnhance(baseAttr);
    }

    public override void DisableEffect() {
        Hero hero = (Hero)target;
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = -1.0f;
        hero.AttrMaxEnhance(baseAttr);
        Debug.Log("thunder resist restore to normal");
    }

    public override bool DoWork() {
        if (!base.DoWork()) {
            return false;
        }
        return true;
    }
}
