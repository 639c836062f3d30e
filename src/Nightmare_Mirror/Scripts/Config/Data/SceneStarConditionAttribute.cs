/// <summary>
/// 达成难度的数据配置
/// </summary>
public class SceneStarConditionAttribute {

    /// <summary>
    /// id
    /// </summary>
    public int id;

    /// <summary>
    /// 成就类型
    /// </summary>
    public SceneStarCondition type;

    /// <summary>
    /// 详细描述
    /// </summary>
    public string detail;

    /// <summary>
    /// Carries no DB attributes, so no table maps onto it here.
    /// </summary>
    public SceneStarConditionAttribute()
    {

    }
}
