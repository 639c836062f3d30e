/// <summary>
/// 道具类型 (PropPool casts 1..59 to the props)
/// </summary>
public enum PropType
{
    eUnknow = 0,

    /// <summary>
    /// Counting on from 1 gives eTurnoverGrid the value 58.
    /// </summary>
    eLuckyCoin = 1,

    eFlyCutter,

    eHammer,

    eExcalibur,

    eHorrorHelmet,

    eLittleBloodBottle,

    eBigBloodBottle,

    eLittleMagicBottle,

    eBigMagicBottle,

    eDrill,

    ePortalEye,

    eSleep,

    ePirateMachete,

    eIceCrystal,

    ePetrochemical,

    eSuckStone,

    eExchangeHpRate,

    eCross,

    eTransfer,

    eTransferEx,

    eCriticalCall,

    eHitCall,

    eTrapMark,

    eMonsterMark,

    eUnblock,

    eInjection,

    eHolyWater,

    eSoulHarvest,

    eTrapClean,

    ePropMark,

    eKillerByHp,

    eMagicGift,

    eKeyGift,

    eRandomGift,

    eMasterKey,

    eCoinGift,

    eResetBallista,

    eLife2Coin,

    eAtkSunder,

    eExchangeHp,

    eLoseAllAffix,

    eKillerByAtk,

    ePetrochemicalAll,

    eArmor2Hp,

    eKillerByRandom,

    eExchangeEx,

    ePropGift,

    eAtkAll,

    eMagicGiftEx,

    eKeyMark,

    eBomb,

    eSoul2Exp,

    eMp2Hp,

    eLoseAffix,

    eProp2Soul,

    eMultiAttack,

    eKillEliteMonster,

    eTurnoverGrid,

    /// <summary>
    /// The explicit 59 matches what counting gives here, and it pins this member. A member added
    /// above it would share 59 with the member before.
    /// </summary>
    eAllMonsterAtkDown = 59,

    /// <summary>
    /// eEmpty takes 60, one past the last prop.
    /// </summary>
    eEmpty,
}
