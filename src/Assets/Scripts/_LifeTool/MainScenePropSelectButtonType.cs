/// <summary>
/// 主场景道具选择按钮类型
/// </summary>
public enum MainScenePropSelectButtonType
{
    MainScenePropSelectSale,
    /// <summary>
    /// MainSceneSale aliases MainScenePropSelectSale (0), so MainScenePropSelected becomes 1.
    /// </summary>
    MainSceneSale = MainScenePropSelectSale,

    MainScenePropSelected,
}
