/// <summary>
/// 购买类型
/// </summary>
public enum PurchaseType
{
    eHero,

    eConquer,

    eHeroIAP,
}
