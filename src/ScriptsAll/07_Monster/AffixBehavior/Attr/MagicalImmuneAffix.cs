/// <summary>
/// 魔法免疫词缀
/// </summary>
public class MagicalImmuneAffix : AttributeAffixBase
{
    /// <summary>
    /// 构造
    /// </summary>
    public MagicalImmuneAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    protected override bool Init()
    {
        // Init does not call base.Init; it only adds eMagicalImmune to the owner and reports
        // success.
        owner.AddBuffState(ActorBuffState.eMagicalImmune);
        return true;
    }
    protected override void UnInit()
    {
        // Removes the state that Init added; base.UnInit is not called here.
        owner.RemoveBuffState(ActorBuffState.eMagicalImmune);
    }
}
