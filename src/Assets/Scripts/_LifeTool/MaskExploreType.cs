/// <summary>
/// 探索类型
/// </summary>
public enum MaskExploreType
{
    /// <summary>
    /// eMasked is 0, the default for an unset grid.
    /// </summary>
    eMasked,

    eExplore,

    eOpened,
}
