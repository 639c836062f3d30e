/// <summary>
/// 信息显示方向
/// </summary>
public enum InfoShowDirection
{
    /// <summary>
    /// eTop is 0, the default direction.
    /// </summary>
    eTop,

    eTopLeft,

    eTopRight,
}
