/// <summary>
/// 事件类型
/// </summary>
public enum QuestEventType
{
    /// <summary>
    /// Values are implicit from 0 in declaration order, so inserting a member shifts every later
    /// one.
    /// </summary>
    eArenaOnce,

    eAwaken,

    eBurningScroll,

    eEnd,

    eEscapeFromCage,

    eHellKitchen2,

    eInBloodBath,

    eInDream,

    eMinionOfDemonRage2,

    eOgreChieftain,

    eOnTheRoadToRich,

    eOutComeOfAd,

    eOutcomeOfSo,

    eOutcomeVampire,

    eResetMan2,

    eRoomOfOrcs2,

    eSkullOfLich,

    eSoulSanctuary,

    eTrueEnd,
}
