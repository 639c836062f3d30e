/// <summary>
/// 关卡星级条件
/// </summary>
public enum SceneStarCondition
{
    /// <summary>
    /// As the first member this is 0, the value an unset condition field holds.
    /// </summary>
    eNone,

    eUnGetable,

    eReach,

    eKillAllMonsterBefore,

    eDoNotUseRelive,

    eKillAllMonsterAndDoNotUseProp,

    eKillAllMonsterAndDoNotUseRelive,

    eKillCurrentBoss,
}
