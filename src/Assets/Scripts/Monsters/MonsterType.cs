/// <summary>
/// 怪物类型 (the boss and sub-monster names the code names, and the plain kinds the monster tables use)
/// </summary>
public enum MonsterType
{
    eUnknow = 0,

    eSkeleton,

    eGoblin,

    eZombie,

    eSpider,

    eBat,

    eOrc,

    eSkeletonArcher,

    eSniper,

    eWitch,

    ePlagueCannianthus,

    eOgre,

    eScaryPumpkin,

    eSubMonster1,

    eSubMonster2,

    eSubMonster3,

    eSubMonster4,

    eSubMonster5,

    eClonerBoss,

    eIronThroneBoss,

    eSpawnerBoss,
}
