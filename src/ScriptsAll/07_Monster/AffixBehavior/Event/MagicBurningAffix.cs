/// <summary>
/// 魔法压制词缀
/// </summary>
public class MgSunderAffix : EventAffixBase
{
    public static int refCount = 0;//词缀引用计数
    public MgSunderAffix()
    {
        isTargetSelf = true;//词缀拥有者是自己
        isClearByLevel = true;//过关清除
    }
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }
    /// <summary>
    /// Adds nothing beyond the base check; all effects come from Resume and Suspend.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        return true;
    }
    public override void Resume()
    {
        base.Resume();
        // Only the first instance changes the hero's mgRate; later ones only add to refCount.
        if (refCount == 0)
        {
            SetEffect(Hero.GetCurHero(), affectVal);
        }
        refCount++;
        isUsed = true;
    }
    public override void Suspend()
    {
        base.Suspend();
        refCount--;
        if (refCount <= 0)
        {
            // The last instance reverses the change using its own affectVal, e.g. 0.3 applied is
            // removed with -0.3; Reset then zeroes the count.
            SetEffect(Hero.GetCurHero(), -1 * affectVal);
            Reset();
        }
        isUsed = false;
    }
    protected override void UnInit()
    {
        if (isUsed) Suspend();
        base.UnInit();
    }
    /// <summary>
    /// 设置target的魔法压制
    /// </summary>
    /// <param name="hero">英雄</param>
    /// <param name="rate">比率</param>
    protected void SetEffect(Hero hero, float rate)
    {
        // Builds a fresh attribute bundle that holds only mgRate and hands it to the hero with
        // refresh set.
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mgRate = rate;
        hero.AttrMaxEnhance(attr, true);
    }
    public static void Reset()
    {
        refCount = 0;
    }
}
