/// <summary>
/// 物理免疫词缀
/// </summary>
public class PhysicalImmuneAffix : AttributeAffixBase
{
    /// <summary>
    /// 构造
    /// </summary>
    public PhysicalImmuneAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    protected override bool Init()
    {
        // Skips base.Init and only gives the owner ePhysicalImmune, always returning true.
        owner.AddBuffState(ActorBuffState.ePhysicalImmune);
        return true;
    }
    protected override void UnInit()
    {
        // Clears the state that Init added, without calling base.UnInit.
        owner.RemoveBuffState(ActorBuffState.ePhysicalImmune);
    }
}
