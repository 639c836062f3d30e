/// <summary>
/// 交互元素类型
/// </summary>
public enum InteractiveElementType
{
    eUnknow = 0,

    eHpRestore,

    eHpLose,

    eTerrain,

    eAuxiliary,

    /// <summary>
    /// eMax is 5, one past eAuxiliary, closing the element range.
    /// </summary>
    eMax,
}
