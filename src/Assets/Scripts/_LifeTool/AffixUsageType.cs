/// <summary>
/// 词缀生效时机
/// </summary>
public enum AffixUsageType
{
    /// <summary>
    /// Zero is the default, so an affix whose timing was never assigned reads as eUnknow.
    /// </summary>
    eUnknow = 0,

    eAttribute,

    eGridTurnOver,

    eGridRound,

    eRound,

    eCombatBeforeAttack,

    eCombatAttack,

    eCombatBeforeBeAttack,

    eCombatBeAttack,

    eDied,

    eLevelLoad,

    eEquipReplace,

    eEvent,

    eMax,
}
