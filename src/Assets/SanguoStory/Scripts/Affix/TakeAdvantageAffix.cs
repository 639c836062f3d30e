/*
 * Raises the owner's damage as the current hero's health drops, in steps of one tenth of full
 * health. currentLvl holds the hero's health in tenths, rounded up, as last applied. CheckWork
 * turns any change in that value into a damage delta, and Suspend sets currentLvl back to maxLvl,
 * removing the whole bonus.
 */
using UnityEngine; 

public class TakeAdvantageAffix : EventAffixBase
{
    /// <summary>
    /// Both values start at 10, meaning full hero health and no bonus.
    /// </summary>
    protected int maxLvl = 10;
    protected int currentLvl = 10;

    public TakeAdvantageAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner( Actor actor )
    {
        base.SetOwner( actor );
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (isUsed && !isSuspend)
        {
            CheckWork();
        }
        return true;
    }

    protected void CheckWork()
    {
        Hero hero = Hero.GetCurHero();
        if (hero != null && hero.state != ActorState.eDied)
        {
            // Example: HpRate 0.45 gives 5, so from currentLvl 10 the diff is 5 and 5 times
            // affectVal damage is added. A rise in health gives a negative diff and takes damage
            // back.
            int remainCount = Mathf.CeilToInt( hero.HpRate * 10 );
            int diff = currentLvl - remainCount;
            if (diff != 0)
            {
                currentLvl = remainCount;
                SetEffect(diff * (int)affectVal);                
            }
        }

    }

    public override void Resume()
    {
        base.Resume();        
        CheckWork();
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        if (isUsed)
        {
            // Undoes the whole bonus: from currentLvl 5 the diff is -5, which removes exactly what
            // CheckWork added.
            int diff = currentLvl - maxLvl;
            SetEffect(diff * (int)affectVal);
            currentLvl = maxLvl;
        }
        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }

    protected void SetEffect( int extraDmg )
    {
        BaseAttribute attributes = new BaseAttribute();
        attributes.extAttr.dmgExtra = extraDmg;
        owner.AttrMaxEnhance(attributes, true);        
        Hero hero = Hero.GetCurHero();
        // The attack-up icon stays while the hero is at or below 90 percent health, even when this
        // call removes some damage.
        if (extraDmg > 0 || hero.HpRate <= 0.9f)
        {
            owner.AddBuffState(ActorBuffState.eAtkUp);
        }
        else
        {
            owner.RemoveBuffState(ActorBuffState.eAtkUp);
        }
    }

}
