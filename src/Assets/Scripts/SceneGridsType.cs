/// <summary>
/// 地图格子行列类型 (eUnknow, eDefault and eR5C8 are all 5 x 8)
/// </summary>
public enum SceneGridsType
{
    eUnknow,

    eDefault,

    eR4C5,

    eR4C6,

    eR4C7,

    eR5C5,

    eR5C6,

    eR5C7,

    eR5C8,

    eR6C8,

    eR7C8,
}
