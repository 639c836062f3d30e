/// <summary>
/// 英雄死亡原因
/// </summary>
public enum HeroDieType
{
    /// <summary>
    /// eMonsterAttack is 0, so an unset death cause defaults to it.
    /// </summary>
    eMonsterAttack,

    eTrap,

    eTrapSpike,

    eTrapVenom,

    eTrapBomb,

    eDropMode,

    eGod,

    eEvent,

    eLuckyCoin,

    eSelf,
}
