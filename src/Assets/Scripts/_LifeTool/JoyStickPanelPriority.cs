/// <summary>
/// 手柄面板优先级
/// </summary>
public enum JoyStickPanelPriority
{
    /// <summary>
    /// Values rise in declared order, eScene 0 to eEvent 3; reordering changes comparisons between
    /// them.
    /// </summary>
    eScene,

    eBackpack,

    eToolTip,

    eEvent,
}
