/// <summary>
/// 神祇减益类型
/// </summary>
public enum GodDebuffType
{
    eUnkonw = 0,

    /// <summary>
    /// One value per god in GodType's order, so eDebuffOfRock (1) lines up with eGodOfRock (1).
    /// </summary>
    eDebuffOfRock,

    eDebuffOfContract,

    eDebuffOfRevenge,

    eDebuffOfMagic,

    eDebuffOfGoblin,

    eDebuffOfCure,

    eDebuffOfCombat,

    eDebuffOfDesolation,

    eDebuffOfEvil,

    eMax,
}
