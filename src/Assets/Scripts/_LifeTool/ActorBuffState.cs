/// <summary>
/// 正面状态
/// </summary>
public enum ActorBuffState
{
    /// <summary>
    /// After eUnknow (0), members run alphabetically from 1 to 42, so inserting a member in
    /// alphabetical place renumbers every later member.
    /// </summary>
    eUnknow = 0,

    eAllImmune,

    eAllResistUp,

    eArmorIgnorByWeapon,

    eAtkUp,

    eBattleRoar,

    eBleedingImmune,

    eBleedingPlus,

    eBlockAll,

    eBlockCall,

    eBlockOnce,

    eCoinUp,

    eCriticalCall,

    eCrush,

    eCurseImmune,

    eDebuffAntiByProp,

    eDefUp,

    eDmg2Hp,

    eDodgeCall,

    eEjection,

    eEliteGridLock,

    eEliteHp2Atk,

    eEtchImmune,

    eExplode,

    eHitCall,

    eHpUp,

    eInvisible,

    eLifeGuard,

    eMagicalImmune,

    eMfUp,

    ePhysicalImmune,

    ePoisonImmune,

    eReflect,

    eRestoreHpBySoul,

    eRevenge,

    eSacrifice,

    eSuckAttack,

    eTh2OhCall,

    eUndead,

    eUndeadEx,

    eUndeadOnce,

    eWeakenImmune,

    /// <summary>
    /// Last member, value 42.
    /// </summary>
    eWitchDmgEnhance,
}
