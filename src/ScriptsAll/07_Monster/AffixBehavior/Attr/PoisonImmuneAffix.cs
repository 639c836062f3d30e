/// <summary>
/// 毒素免疫词缀
/// </summary>
public class PoisonImmuneAffix : AttributeAffixBase
{
    /// <summary>
    /// 构造
    /// </summary>
    public PoisonImmuneAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    protected override bool Init()
    {
        // Like the other immunity affixes, Init bypasses base.Init and just adds ePoisonImmune to
        // the owner.
        owner.AddBuffState(ActorBuffState.ePoisonImmune);
        return true;
    }
    protected override void UnInit()
    {
        // Teardown removes ePoisonImmune and does not call base.UnInit.
        owner.RemoveBuffState(ActorBuffState.ePoisonImmune);
    }
}
