/// <summary>
/// 天赋属性词缀
/// </summary>
public enum GeniusAffixType
{
    /// <summary>
    /// Zero default; a talent affix that was never set reads as eUnknow.
    /// </summary>
    eUnknow = 0,

    eCriticalInc,

    eAtkInc,

    eArmorSunder,

    eSkillAtkInc,

    eCriticalCall,

    eSecondAtk,

    eMagicBottleInc,

    eDodgeInc,

    eHpRestoreByKill,

    eMpRestoreByMb,

    eHpMaxInc,

    eHpRestoreEx,

    eMpRestoreBySkillUsed,

    eResistInc,

    eResistDecM,

    eMpRestoreByBeAtk,

    eHpRestoreBySkillUsed,

    eMpMaxInc,

    eGoldInc,

    eMFInc,

    eMpRestoreByTaskCompleted,

    eHpRestoreByTempleUsed,

    ePropExpert,

    eHpRestoreByGridTurnOver,

    eBloodVialRateInc,

    /// <summary>
    /// eMax is 26, one past eBloodVialRateInc; values follow declaration order, so inserting a
    /// member shifts every later value.
    /// </summary>
    eMax,

}
