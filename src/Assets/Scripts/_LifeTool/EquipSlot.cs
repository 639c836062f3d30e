/*
 * 装备部件插槽类
*/
public enum EquipSlot
{
    eUnknow = 0,
    /// <summary>
    /// 头
    /// </summary>
    eHead = 1,

    /// <summary>
    /// 手
    /// </summary>
    eHand = 2,

    /// <summary>
    /// 胸
    /// </summary>
    eChest = 3,

    /// <summary>
    /// 戒
    /// </summary>
    eRing = 4,

    /// <summary>
    /// 双手
    /// </summary>
    eDualWield = 5,

    /// <summary>
    /// 主手
    /// </summary>
    eMainHand = 6,

    /// <summary>
    /// 腰
    /// </summary>
    eWaist = 7,

    /// <summary>
    /// 副手
    /// </summary>
    eHelpHand = 8,

    /// <summary>
    /// 遗物
    /// </summary>
    eRune = 9,

    /// <summary>
    /// 脚
    /// </summary>
    eFeet = 10,

    /// <summary>
    /// 项链
    /// </summary>
    eNecklace = 11,

    eMax,
    /// <summary>
    /// eEquipSlotCount is 12, so an array of that size indexed by slot covers 1 to 11 plus the
    /// unused 0.
    /// </summary>
    eEquipSlotCount = eMax,
    /// <summary>
    /// 肩 (no equipment uses this slot)
    /// </summary>
    eShoulder = eChest,
    /// <summary>
    /// These aliases share values 11 and 4, so either name may print for them.
    /// </summary>
    eNeck = eNecklace,
    eFinger = eRing,
}
