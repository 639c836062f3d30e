/// <summary>
/// 角色状态
/// </summary>
public enum ActorState
{
    /// <summary>
    /// Zero is neither alive nor died, and it is the default for an unset state.
    /// </summary>
    eUnknow = 0,

    eAlive,

    eDied,

    eMax,
}
