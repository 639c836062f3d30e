/// <summary>
/// 当前场景类型
/// </summary>
public enum SceneType
{
    eMain,

    eSubCommon,

    eSubArena,

    eSubCarnival,

    eTutorial,
}
