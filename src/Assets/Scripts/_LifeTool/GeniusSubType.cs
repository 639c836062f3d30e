/// <summary>
/// 天赋子类型
/// </summary>
public enum GeniusSubType
{
    eUnknow = 0,

    /// <summary>
    /// Values run in four blocks of six: eAtkLvl 1 to 6, eSurLvl 7 to 12, eMagLvl 13 to 18, eAdvLvl
    /// 19 to 24.
    /// </summary>
    eAtkLvl_1,

    eAtkLvl_2,

    eAtkLvl_3,

    eAtkLvl_4,

    eAtkLvl_5,

    eAtkLvl_6,

    eSurLvl_1,

    eSurLvl_2,

    eSurLvl_3,

    eSurLvl_4,

    eSurLvl_5,

    eSurLvl_6,

    eMagLvl_1,

    eMagLvl_2,

    eMagLvl_3,

    eMagLvl_4,

    eMagLvl_5,

    eMagLvl_6,

    eAdvLvl_1,

    eAdvLvl_2,

    eAdvLvl_3,

    eAdvLvl_4,

    eAdvLvl_5,

    eAdvLvl_6,

    /// <summary>
    /// eMax is 25.
    /// </summary>
    eMax,
}
