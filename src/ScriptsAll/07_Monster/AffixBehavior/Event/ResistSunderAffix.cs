/// <summary>
/// 魔抗压制词缀
/// </summary>
public class ResistSunderAffix : EventAffixBase
{
    public ResistSunderAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Unlike the counted affixes, each instance applies its own affectVal to the hero on Resume
    /// and removes it on Suspend, so two instances stack.
    /// </summary>
    public override void Resume()
    {
        base.Resume();
        SetEffect(affectVal);
        isUsed = true;
    }
    public override void Suspend()
    {
        base.Suspend();
        SetEffect(-1 * affectVal);
        isUsed = false;
    }
    protected override void UnInit()
    {
        // The isUsed check prevents the value from being removed twice.
        if (isUsed) Suspend();
        base.UnInit();
    }
    /// <summary>
    /// 设置英雄的魔抗
    /// </summary>
    protected void SetEffect(float val)
    {
        Hero hero = Hero.GetCurHero();
        // With no current hero nothing changes and nothing is logged, yet isUsed is still updated.
        if (hero != null)
        {
            BaseAttribute attr = new BaseAttribute();
            attr.extAttr.resistRate = val;
            hero.AttrMaxEnhance(attr, true);
            UnityEngine.Debug.Log("ResistSunderAffix trigger!");
        }
    }
}
