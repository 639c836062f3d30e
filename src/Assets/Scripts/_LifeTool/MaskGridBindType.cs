/// <summary>
/// 遮罩格子绑定类型
/// </summary>
public enum MaskGridBindType
{
    eUnknow = 0,

    eMonster,

    eDoor,

    eSavior,

    /// <summary>
    /// The four sub-scene bindings sit together at 4 to 7.
    /// </summary>
    eSubSceneCommon,

    eSubSceneCarnival,

    eSubSceneTurnOver,

    eSubSceneArena,

    eMainScene,

    eGod,

    eNpc,

    eEventNpc,

    eConquer,

    eTerrain,

    eTrap,

    eBlood,

    eAuxiliary,

    eTombStone,

    eHint,

    eProp,

    /// <summary>
    /// eMax is 20, one past eProp.
    /// </summary>
    eMax,
}
