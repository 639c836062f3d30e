/// <summary>
/// 特殊关卡类型
/// </summary>
public enum SpecialSceneType
{
    eNone,

    eAcid,

    eBomb,

    eWitch,

    eTomb,

    eVenom,

    eDisappearing,

    eSniper,

    eOgre,

    eSkeletonArcher,

    eScaryPumpkin,

    ePlagueCannianthus,
}
