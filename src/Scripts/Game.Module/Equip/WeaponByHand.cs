/// <summary>
/// 武器持握方式
/// </summary>
public enum WeaponByHand
{
    eUnknow = 0,

    eSingle,

    eOneHanded,

    eTwoHanded,
}
