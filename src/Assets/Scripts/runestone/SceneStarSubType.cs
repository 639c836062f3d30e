/// <summary>
/// 符文石子类型 (cast from Random.Range(1, 4))
/// </summary>
public enum SceneStarSubType
{
    eUnknow = 0,

    eTypeI = 1,

    eTypeII,

    eTypeIII,
}
