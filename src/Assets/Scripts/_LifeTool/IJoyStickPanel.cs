/// <summary>
/// 手柄输入面板
/// </summary>
public interface IJoyStickPanel
{
    /// <summary>
    /// These are named like MonoBehaviour messages, so a MonoBehaviour's public OnEnable and
    /// OnDisable also satisfy this interface.
    /// </summary>
    void OnEnable();

    void OnDisable();

    void ProcessJoyStickInput();
}
