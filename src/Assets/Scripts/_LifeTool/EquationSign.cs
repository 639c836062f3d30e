/// <summary>
/// 比较符号
/// </summary>
public enum EquationSign
{
    /// <summary>
    /// eGreatThan is 0, so an unset sign defaults to greater-than.
    /// </summary>
    eGreatThan,

    eLessThan,

    eEqual,
}
