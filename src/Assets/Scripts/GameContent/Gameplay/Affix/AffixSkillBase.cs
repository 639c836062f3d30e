/*
 * Holds one affix's state: its configured attribute, owner and target actors, and the rolled
 * strength affectVal. SetAffixAttr rolls affectVal once. SetTarget stores the target and then
 * calls Init. RemoveTarget calls UnInit. Subclasses override Init, UnInit and SetOwner to apply
 * their effect and to register in a list. Suspend and Resume only flip isSuspend, which subclasses
 * check before acting.
 */
using UnityEngine;

//Monster's special skill
public class AffixSkillBase : AutoWorkBase
{
    public AffixBaseAttribute attr;
    public AffixUsageType usageType = AffixUsageType.eAttribute;
    public Actor target;
    public Actor owner;
    public bool isTargetSelf = false;//	此詞綴是否作用于自身 
    public bool isResetByLevel = false;//	此詞綴是否在英雄升階的時候重新生效（一般只有戰鬥中的才會升階）
    public bool isClearByLevel = false;//	此詞綴是否在英雄升階的時候清除（一般只有戰鬥中的才會升階）

    protected float affectVal = -1.0f;
    protected bool isUsed = false;
    protected bool isSuspend = false;

    public GodBuffAttribute godBuff;

    public virtual void SetAffixAttr(AffixBaseAttribute attr)
    {
        this.attr = attr;
        GetAffectVal();
    }
    public virtual void SetTarget(Actor actor)
    {
        target = actor;
        Init();
    }
    public virtual void RemoveTarget()
    {
        UnInit();
    }

    //處理要升級的時候
    public virtual void ResetTarget()
    {

    }

    public virtual void SetOwner(Actor actor)
    {
        this.owner = actor;
    }

    /// <summary>
    /// A null attr or an inverted range gives 0, and equal bounds give that value. Otherwise the
    /// float Random.Range picks within the bounds, so a range of 2 to 5 might roll 3.7.
    /// </summary>
    protected void GetAffectVal()
    {
        if (attr == null || attr.maxVal < attr.minVal)
        {
            affectVal = 0f;
        }
        else if (attr.minVal == attr.maxVal)
        {
            affectVal = attr.maxVal;
        }
        else
        {
            affectVal = Random.Range(attr.minVal, attr.maxVal);
        }
    }

    public virtual void Resume()
    {
        isSuspend = false;
    }
    public virtual void Suspend()
    {
        isSuspend = true;
    }

    public virtual void OnPetrochemicalDebuffSet() {}
}
