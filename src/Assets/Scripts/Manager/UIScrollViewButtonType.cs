/// <summary>
/// 滚动按钮方向
/// </summary>
public enum UIScrollViewButtonType
{
    eUp,

    eDown,

    eLeft,

    eRight,
}
