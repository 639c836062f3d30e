/*
 * Builds a new prop skill object for a prop type on each call, so returned objects never share
 * state. Most types build a class named after the enum value. However, the blood and magic bottles
 * each share one class between two sizes, and a few class names differ from their enum. The switch
 * has no default, so any type without a case, including an integer cast from outside the enum,
 * returns null and callers must check.
 */
using UnityEngine;

public class PropSkillFactory
{
    public static PropSkillBase GenerateByType(PropType type)
    {
        PropSkillBase result = null;
        switch (type)
        {
            // Each case label appears once because C# rejects duplicate labels, so a prop type
            // maps to at most one class.
            case PropType.eLuckyCoin:
                result = new LuckyCoinSkill();
                break;
            case PropType.eFlyCutter:
                result = new FlyCutterSkill();
                break;
            case PropType.eHammer:
                result = new HammerSkill();
                break;
            case PropType.eExcalibur:
                result = new ExcaliburSkill();
                break;
            case PropType.eHorrorHelmet:
                result = new HorrorHelmetSkill();
                break;
            // eLittleBloodBottle and eBigBloodBottle both build BloodBottleSkill with no argument,
            // so the constructor receives nothing that tells the sizes apart.
            case PropType.eLittleBloodBottle:
                result = new BloodBottleSkill();
                break;
            case PropType.eBigBloodBottle:
                result = new BloodBottleSkill();
                break;
            // The two magic bottle sizes likewise share MagicBottleSkill.
            case PropType.eLittleMagicBottle:
                result = new MagicBottleSkill();
                break;
            case PropType.eBigMagicBottle:
                result = new MagicBottleSkill();
                break;
            case PropType.eDrill:
                result = new DrillSkill();
                break;
            case PropType.ePortalEye:
                result = new PortalEyeSkill();
                break;
            // eSleep builds SleepExSkill, not a class named after the enum value.
            case PropType.eSleep:
                result = new SleepExSkill();
                break;
            case PropType.ePirateMachete:
                result = new PirateMacheteSkill();
                break;
            case PropType.eIceCrystal:
                result = new IceCrystalSkill();
                break;
            case PropType.ePetrochemical:
                result = new PetrochemicalSkill();
                break;
            case PropType.eSuckStone:
                result = new SuckStoneSkill();
                break;
            // eExchangeHpRate, eExchangeHp and eExchangeEx build three separate classes.
            case PropType.eExchangeHpRate:
                result = new ExchangeHpRateSkill();
                break;
            case PropType.eCross:
                result = new CrossSkill();
                break;
            // eTransfer and eTransferEx build separate classes. The same holds for ePetrochemical
            // and ePetrochemicalAll, eMagicGift and eMagicGiftEx, and eLoseAffix and
            // eLoseAllAffix.
            case PropType.eTransfer:
                result = new TransferSkill();
                break;
            case PropType.eTransferEx:
                result = new TransferExSkill();
                break;
            // eHitCall builds HitCallSkill, a prop class separate from EquipHitSkill, which adds
            // the eHitCall buff state.
            case PropType.eCriticalCall:
                result = new CriticalCallSkill();
                break;
            case PropType.eHitCall:
                result = new HitCallSkill();
                break;
            case PropType.eTrapMark:
                result = new TrapMarkSkill();
                break;
            case PropType.eMonsterMark:
                result = new MonsterMarkSkill();
                break;
            case PropType.eUnblock:
                result = new UnblockSkill();
                break;
            case PropType.eInjection:
                result = new InjectionSkill();
                break;
            case PropType.eHolyWater:
                result = new HolyWaterSkill();
                break;
            // eSoulHarvest, eSoul2Exp and eProp2Soul are separate cases with separate classes.
            case PropType.eSoulHarvest:
                result = new SoulHarvestSkill();
                break;
            // eTrapClean and eTrapMark build TrapCleanSkill and TrapMarkSkill. These prop classes
            // differ from the hero passive classes built for the same-named PassiveSkillType
            // values, and eMonsterMark, ePropMark and eKeyMark each have a class of their own.
            case PropType.eTrapClean:
                result = new TrapCleanSkill();
                break;
            case PropType.ePropMark:
                result = new PropMarkSkill();
                break;
            // eKillerByHp, eKillerByAtk and eKillerByRandom each build their own class.
            case PropType.eKillerByHp:
                result = new KillerByHpSkill();
                break;
            case PropType.eMagicGift:
                result = new MagicGiftSkill();
                break;
            case PropType.eKeyGift:
                result = new KeyGiftSkill();
                break;
            case PropType.eRandomGift:
                result = new RandomGiftSkill();
                break;
            case PropType.eMasterKey:
                result = new MasterKeySkill();
                break;
            // eMagicGift, eKeyGift, eRandomGift, eCoinGift, ePropGift and eMagicGiftEx each build
            // their own gift class.
            case PropType.eCoinGift:
                result = new CoinGiftSkill();
                break;
            case PropType.eResetBallista:
                result = new ResetBallistaSkill();
                break;
            case PropType.eLife2Coin:
                result = new Life2CoinSkill();
                break;
            case PropType.eAtkSunder:
                result = new AtkSunderSkill();
                break;
            case PropType.eExchangeHp:
                result = new ExchangeHpSkill();
                break;
            case PropType.eLoseAllAffix:
                result = new LoseAllAffixSkill();
                break;
            case PropType.eKillerByAtk:
                result = new KillerByAtkSkill();
                break;
            case PropType.ePetrochemicalAll:
                result = new PetrochemicalAllSkill();
                break;
            case PropType.eArmor2Hp:
                result = new Armor2HpSkill();
                break;
            case PropType.eKillerByRandom:
                result = new KillerByRandomSkill();
                break;
            case PropType.eExchangeEx:
                result = new ExchangeExSkill();
                break;
            case PropType.ePropGift:
                result = new PropGiftSkill();
                break;
            case PropType.eAtkAll:
                result = new AtkAllSkill();
                break;
            case PropType.eMagicGiftEx:
                result = new MagicGiftExSkill();
                break;
            case PropType.eKeyMark:
                result = new KeyMarkSkill();
                break;
            case PropType.eBomb:
                result = new BombSkill();
                break;
            case PropType.eSoul2Exp:
                result = new Soul2ExpSkill();
                break;
            // eMp2Hp builds Mp2HpSkill, a prop class distinct from the equipment class
            // EquipMpToHpSkill.
            case PropType.eMp2Hp:
                result = new Mp2HpSkill();
                break;
            case PropType.eLoseAffix:
                result = new LoseAffixSkill();
                break;
            case PropType.eProp2Soul:
                result = new Prop2SoulSkill();
                break;
            // eMultiAttack builds MultiAtkSkill, with the shortened name.
            case PropType.eMultiAttack:
                result = new MultiAtkSkill();
                break;
            case PropType.eKillEliteMonster:
                result = new KillEliteMonsterSkill();
                break;
            case PropType.eTurnoverGrid:
                result = new TurnoverGridSkill();
                break;
            case PropType.eAllMonsterAtkDown:
                result = new AllMonsterAtkDownSkill();
                break;
        }
        return result;
    }
}
