/// <summary>
/// 排行榜类型
/// </summary>
public enum LeaderboardType
{
    /// <summary>
    /// eGlobal is 0, the default board.
    /// </summary>
    eGlobal,

    eFriend,

    eLocal,
}
