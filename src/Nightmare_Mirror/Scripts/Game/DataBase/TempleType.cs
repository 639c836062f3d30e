/// <summary>
/// 神殿类型
/// </summary>
public enum TempleType
{
    eLife,

    eMana,

    eMoney,

    eResist,

    eRune,
}
