/// <summary>
/// 对齐方式 (eError = 0 is unset; eTop..eRight are the four contiguous edges)
/// </summary>
public enum ToolTipAlignType
{
    eError = 0,

    eTop,

    eBottom,

    eLeft,

    eRight,

    eCenter,
}
