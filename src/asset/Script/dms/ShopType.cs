/// <summary>
/// 商店类型
/// </summary>
public enum ShopType
{
    eEquipShop,

    ePropShop,

    eSkillShop,

    eEquipFurnace,

    eRuneStoneFurnace,
}
