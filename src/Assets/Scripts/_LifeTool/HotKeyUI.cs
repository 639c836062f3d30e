/// <summary>
/// 快捷键界面
/// </summary>
public enum HotKeyUI
{
    /// <summary>
    /// There is no eMax member; eMenu at 3 is the highest value.
    /// </summary>
    eUnknow = 0,

    eBag,

    eGenius,

    eMenu,
}
