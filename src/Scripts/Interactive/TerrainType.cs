/// <summary>
/// 地形类型 (drawn with Random.Range(1, 3))
/// </summary>
public enum TerrainType
{
    eUnknow = 0,

    eChasm = 1,

    eColumn = 2,
}
