/// <summary>
/// 子场景类型
/// </summary>
public enum SubSceneType
{
    eUnknow,

    eCommon,

    eArena,

    eCarnival,

    eTurnOver,
}
