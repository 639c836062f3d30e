/// <summary>
/// 变身状态类型
/// </summary>
public enum StateType
{
    eUnknow = 0,

    eLife,

    eCritical,

    eDodge,
}
