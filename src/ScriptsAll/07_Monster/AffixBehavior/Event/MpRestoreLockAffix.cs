/// <summary>
/// 禁止回MP词缀
/// </summary>
public class MpRestoreLockAffix : EventAffixBase
{
    public static int refCount = 0;//词缀引用计数
    public MpRestoreLockAffix()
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
        // Every Resume counts itself and sets eMpCanNotBeRestored on the hero, even if that state
        // is already set.
        refCount++;
        SetEffect(false);
        isUsed = true;
    }
    public override void Suspend()
    {
        base.Suspend();
        refCount--;
        // Only the last active instance clears the state; e.g. with three active and two
        // suspended, the hero stays locked.
        if (refCount <= 0)
        {
            SetEffect(true);
        }
        isUsed = false;
    }
    protected override void UnInit()
    {
        // Unlike the aura affixes, base.UnInit runs before the guarded Suspend.
        base.UnInit();
        if (isUsed) Suspend();
    }
    /// <summary>
    /// 设置特效
    /// </summary>
    /// <param name="isEnable"></param>
    protected static void SetEffect(bool isEnable)
    {
        Hero hero = Hero.GetCurHero();
        // With no current hero nothing changes, though refCount has already moved.
        if (hero != null)
        {
            if (!isEnable)
            {
                hero.AddBehavoirState(ActorBehaviorState.eMpCanNotBeRestored);
            }
            else
            {
                hero.RemoveBehaviorState(ActorBehaviorState.eMpCanNotBeRestored);
            }
        }
    }
    /// <summary>
    /// 结束时刷新优化，比如又新加了一个相同的词缀
    /// </summary>
    /// <param name="count">剩余数量</param>
    public static void Flush(int count)
    {
        // Replaces the count with the remaining number and applies the lock state it implies.
        refCount = count;
        if (refCount > 0)
        {
            SetEffect(false);
        }
        else
        {
            SetEffect(true);
        }
    }
}
