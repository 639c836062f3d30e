/// <summary>
/// 按钮操作类型
/// </summary>
public enum BtnOperateType
{
    eUnknow = 0,

    eAdd,

    eSub,

    eSave,

    eReset,

    eClose,

    /// <summary>
    /// eMax is 6; the five operations take 1 to 5.
    /// </summary>
    eMax,
}
