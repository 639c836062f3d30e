/// <summary>
/// 难度模式 (PlayerPrefs "SceneMode" holds the int, default eNormal)
/// </summary>
public enum SceneMode
{
    eNone = 0,

    eNormal = 1,

    eNightmare,

    eHell,
}
