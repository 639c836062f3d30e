/// <summary>
/// 陷阱类型
/// </summary>
public enum TrapType
{
    eUnknow,

    eNullType,

    eSpikeTrap,

    eAcidTrap,

    eGhostTrap,

    /// <summary>
    /// HeroDafaultSpriteID.ePoison takes this value, so reordering earlier members changes it.
    /// </summary>
    eVenomTrap,

    eBombTrap,

    eRockTrap,
}
