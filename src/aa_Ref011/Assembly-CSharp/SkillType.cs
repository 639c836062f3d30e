/// <summary>
/// 英雄技能类型
/// </summary>
public enum SkillType
{
    /// <summary>
    /// Later members count up from 1 in declaration order (eStun = 1, eFireBall = 2), so inserting
    /// or reordering a member renumbers every member after it.
    /// </summary>
    eUnknow = 0,

    eStun,

    eFireBall,

    eBattleRoar,

    eBleeding,

    eSheep,

    eMissile,

    eMagicCall,

    eBleedingPlus,

    eCrush,

    eLifeGuard,

    eDmg2Hp,

    eUndead,

    eSuckAttack,

    eBloodSacrifice,

    eFogField,

    eHeal,

    eDodgeInc,

    eBlock,

    eBounce,

    eArmor,

    eArmorShield,

    eAtk,

    eAtkEx,

    eMagicCallEx,

    eCoinAtk,

    eFireBallEx,

    eChangeState,

    eAtkAndRestore,

    eSunderAtkAndHp,

    eMultipleTarget,

    eFrostEx,

    eStealAtk,

    eHurtAll,

    eRevenge,

    eArmorCleaner,

    eMarker,
}
