/// <summary>
/// 格子占用类型
/// </summary>
public enum GridOccupancyType
{
    /// <summary>
    /// 不占用
    /// </summary>
    eOccupancyNone,

    /// <summary>
    /// 共存
    /// </summary>
    eOccupancyCoexist,

    /// <summary>
    /// 独占
    /// </summary>
    eOccupancyAlone,
}
