/// <summary>
/// 手柄可选按钮
/// </summary>
public interface IJoyStickButton
{
    void JoyStickSelect();

    void JoyStickUnSelect();

    /// <summary>
    /// Returns only a flag; each implementer decides what makes it active.
    /// </summary>
    bool JoyStickIsActive();

    void JoyStickClick();
}
