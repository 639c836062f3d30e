/// <summary>
/// 神祇类型
/// </summary>
public enum GodType
{
    eUnkonw = 0,

    eGodOfRock,

    eGodOfContract,

    eGodOfRevenge,

    eGodOfMagic,

    eGodOfGoblin,

    eGodOfCure,

    eGodOfCombat,

    eGodOfDesolation,

    eGodOfEvil,

    /// <summary>
    /// eMax is 10, one past eGodOfEvil; the gods span 1 to 9.
    /// </summary>
    eMax,
}
