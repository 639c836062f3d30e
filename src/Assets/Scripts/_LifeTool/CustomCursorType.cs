/// <summary>
/// 鼠标光标类型
/// </summary>
public enum CustomCursorType
{
    /// <summary>
    /// eAttack is 0, so an unassigned cursor field defaults to it.
    /// </summary>
    eAttack,

    eAttacking,

    eNormal,

    eClick,

    eHammer,

    eTask,

    eShop,

    eMagicAttack,
}
