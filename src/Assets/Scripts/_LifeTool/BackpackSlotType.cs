/// <summary>
/// 背包格子类型
/// </summary>
public enum BackpackSlotType
{
    BackpackSlotEquip,

    /// <summary>
    /// Alias of BackpackSlotEquip (0); the next member continues from it at 1.
    /// </summary>
    BackpackSlotItem = BackpackSlotEquip,

    BackpackSlotRuneStone,

    BackpackSlotThingOther,
}
