/// <summary>
/// 权重类型
/// </summary>
public enum DMSWeightType
{
    eUnknow = 0,

    eHpRate,

    eMagic,

    eMb,

    eProp,

    eEquip,

    eFurnace,

    eBusinessman,

    eTemple,

    ePalace,

    eRandomItem,

    eBlackRoom,

    eGeneralMonster,

    eRemoteMonsterFix,

    eEliteMonsterFix,

    /// <summary>
    /// eMax is 15, one past eEliteMonsterFix, closing the range that starts at eUnknow 0.
    /// </summary>
    eMax,
}
