/// <summary>
/// 宝物组项类型
/// </summary>
public enum TcItemType
{
    eEquip,

    eSubTc,
}
