/// <summary>
/// 奖励类型
/// </summary>
public enum BonusType
{
    /// <summary>
    /// There is no unknown member: eHp is 0, so an unset field reads as eHp.
    /// </summary>
    eHp,

    eMp,

    eCoin,

    eRuneStone,

    eEquipShop,

    ePropShop,

    eSkillShop,
}
