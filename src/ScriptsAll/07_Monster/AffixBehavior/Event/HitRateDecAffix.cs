/// <summary>
/// 降低命中率
/// </summary>
public class HitRateDecAffix : EventAffixBase
{
    public static int refCount = 0;//引用计数
    /// <summary>
    /// Holds the exact amount applied to the hero, so Reset can subtract the same amount.
    /// </summary>
    public static float val;//英雄命中率改变量
    public HitRateDecAffix()
    {
        isClearByLevel = true;
    }
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }
    /// <summary>
    /// 恢复
    /// </summary>
    public override void Resume()
    {
        base.Resume();
        isUsed = true;
        // Only the first active instance changes the hero; e.g. affectVal 0.2 and HitRate 0.8 give
        // val 0.16, and later instances only add to refCount.
        if (refCount <= 0)
        {
            Hero hero = Hero.GetCurHero();
            val = this.affectVal * hero.HitRate;
            SetEffect(val);
        }
        refCount++;
    }
    /// <summary>
    /// 悬浮
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();
        isUsed = false;
        refCount--;
        if (refCount <= 0)
        {
            Reset();
        }
    }
    /// <summary>
    /// 清理对象,每回合刷新词缀数量
    /// </summary>
    public override void RemoveTarget()
    {
        // Drops one count and runs UnInit only once none are left.
        refCount--;
        if (refCount <= 0)
        {
            UnInit();
        }
    }
    /// <summary>
    /// 销毁
    /// </summary>
    protected override void UnInit()
    {
        if (isUsed) Suspend();
        base.UnInit();
    }
    /// <summary>
    /// 特效
    /// </summary>
    /// <param name="rate"></param>
    protected static void SetEffect(float rate)
    {
        // Static so that Reset and Flush can reach it; it passes true for auto refresh.
        Hero hero = Hero.GetCurHero();
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.hitRate = rate;
        hero.AttrMaxEnhance(attr, true);
    }
    public static void Reset()
    {
        // Skips the reversal when nothing was applied, then zeroes both the count and the amount.
        if (val != 0)
        {
            SetEffect(-1 * val);
        }
        refCount = 0;
        val = 0;
    }
    /// <summary>
    /// 结束时刷新优化，比如又新加了一个相同的词缀
    /// </summary>
    /// <param name="count"></param>
    public static void Flush(int count)
    {
        // Overwrites refCount with the remaining count and reapplies val, or its negation when the
        // count is zero or below; val itself is left unchanged.
        refCount = count;
        if (refCount > 0)
        {
            SetEffect(val);
        }
        else
        {
            SetEffect(-1 * val);
        }
    }
}
