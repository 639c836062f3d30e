/// <summary>
/// 背包格子类型
/// </summary>
public enum BackpackSlotType
{
    BackpackSlotEquip,

    BackpackSlotRuneStone,

    BackpackSlotThingOther,
}
