/// <summary>
/// 居中容器方向
/// </summary>
public enum CenterContainerType
{
    /// <summary>
    /// eHorizontal is 0, the default; eXY is 2.
    /// </summary>
    eHorizontal,

    eVertical,

    eXY,
}
