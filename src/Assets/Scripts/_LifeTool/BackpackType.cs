/// <summary>
/// 背包类型
/// </summary>
public enum BackpackType
{
    eUnknow = 0,

    eBackpack,

    eFurnaceRuneStone,

    eEquipShop,

    ePropShop,

    eTatoo,

    eSkillShop,

    /// <summary>
    /// eMax is 7, one past eSkillShop, ending the backpack kinds.
    /// </summary>
    eMax,
}
