/// <summary>
/// 宫殿类型 (only its dead table class uses it)
/// </summary>
public enum ScenePalaceType
{
    eUnknow,
}
