/// <summary>
/// 锁住魔法瓶词缀
/// </summary>
public class MagicBottleLockAffix : EventAffixBase
{
    public static int refCount = 0;//词缀引用计数
    public MagicBottleLockAffix()
    {
        isTargetSelf = true;//词缀拥有者是自己
        isClearByLevel = true;//过关清除
    }
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }
    public override void Resume()
    {
        base.Resume();
        refCount++;
        // Each Resume disables the magic bottle through the static MagicBltUI.isEnable flag and
        // counts itself.
        MagicBltUI.isEnable = false;
        isUsed = true;
    }
    public override void Suspend()
    {
        base.Suspend();
        refCount--;
        // Only the last active instance re-enables the bottle.
        if (refCount <= 0)
        {
            MagicBltUI.isEnable = true;
        }
        isUsed = false;
    }
    protected override void UnInit()
    {
        // Here base.UnInit runs before the guarded Suspend.
        base.UnInit();
        if (isUsed) Suspend();
    }
    /// <summary>
    /// 结束时刷新优化，比如又新加了一个相同的词缀
    /// </summary>
    /// <param name="count">剩余数量</param>
    public static void Flush(int count)
    {
        // Overwrites the count and sets the flag to match it, so the bottle is enabled only when
        // the count is zero or below.
        refCount = count;
        if (refCount > 0)
        {
            MagicBltUI.isEnable = false;
        }
        else
        {
            MagicBltUI.isEnable = true;
        }
    }
}
