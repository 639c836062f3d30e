/// <summary>
/// 辅助设施类型
/// </summary>
public enum AuxiliaryType
{
    /// <summary>
    /// Zero is the default value, so an unassigned facility type reads as eUnknow.
    /// </summary>
    eUnknow = 0,

    eEtchCleaner,

    eArmorCleaner,

    eArmorMender,

    eTent,

    eCurseCleaner,

    eAtkRobot,

    eMonsterCleaner,

    eTombstone,

    eBallista,

    eLifeTemple,

    eManaTemple,

    eLukyTemple,

    eWealthTemple,

    eResistTemple,

    eLifeIdol,

    eMagicIdol,

    eTotem,

    eTemple,

    /// <summary>
    /// eMax is 19, one past eTemple.
    /// </summary>
    eMax,
    /// <summary>
    /// eNone shares the value 0 with eUnknow, so both names compare equal.
    /// </summary>
    eNone = eUnknow,
}
