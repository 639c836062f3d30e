/*
 * While its owner is active, raises the boss monster's attack rate by affectVal and shows the
 * attack-up state and the owner's domain effect. The boss is looked up once in SetOwner. Resume
 * adds the rate and Suspend subtracts it, and isUsed records whether the bonus is applied, so
 * AutoWork can reapply it after a suspension ends and UnInit removes it only when it is applied.
 */
using UnityEngine; 

public class AtkAuraOfBossAffix : EventAffixBase
{
    protected Monster boss;

    public AtkAuraOfBossAffix() : base()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        // Stored before Resume so the first call can apply the bonus; with a null boss, the aura
        // only toggles the domain effect.
        boss = GameData.GetBossMonster();
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isUsed && !isSuspend)
        {
            Resume();
        }
        return true;
    }

    public override void Resume()
    {
        base.Resume();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        if (boss != null)
        {
            SetEffect(boss, affectVal);
        }
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        if (boss != null)
        {
            SetEffect(boss, -1f * affectVal);
        }

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        isUsed = false;
    }

    protected override void UnInit()
    {
        if (isUsed) Suspend();
        base.UnInit();
    }

    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute attributes = new BaseAttribute();
        attributes.extAttr.atkRate = rate;
        monster.AttrMaxEnhance(attributes, true);

        // The sign of rate decides the icon: a positive rate adds attack-up, while zero or a
        // negative rate removes it.
        if (rate > 0f)
        {
            monster.AddBuffState(ActorBuffState.eAtkUp);
        }
        else
        {
            monster.RemoveBuffState(ActorBuffState.eAtkUp);
        }
    }
}
