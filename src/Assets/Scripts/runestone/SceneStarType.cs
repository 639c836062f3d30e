/// <summary>
/// 符文石品质 (cast from 1..3)
/// </summary>
public enum SceneStarType
{
    eUnknow = 0,

    eCopper = 1,

    eSilver = 2,

    eGold = 3,
}
