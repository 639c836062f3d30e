/*
 * Builds a new active skill object for a hero skill type on each call, so returned objects never
 * share state. Most cases build the class named after the enum value, but several names differ, so
 * look up the case rather than guessing the class. Any type without a case returns null, and
 * callers must check before using the result.
 */
using UnityEngine;

public class HeroSkillFactory
{
    /// <summary>
    /// The switch has no default, so result stays null for unlisted values, including integers cast
    /// to SkillType from outside the enum.
    /// </summary>
    public static SkillBase GenerateByType(SkillType type)
    {
        SkillBase result = null;
        switch (type)
        {
            case SkillType.eStun:
                result = new HeroStunSkill();
                break;
            // eFireBall and eFireBallEx build separate classes.
            case SkillType.eFireBall:
                result = new HeroFireBallSkill();
                break;
            case SkillType.eBattleRoar:
                result = new HeroBattleRoarSkill();
                break;
            case SkillType.eBleeding:
                result = new HeroBleedingSkill();
                break;
            case SkillType.eSheep:
                result = new HeroSheepSkill();
                break;
            case SkillType.eMissile:
                result = new HeroMissileSkill();
                break;
            case SkillType.eMagicCall:
                result = new HeroMagicCallSkill();
                break;
            case SkillType.eBleedingPlus:
                result = new HeroBleedingPlusSkill();
                break;
            case SkillType.eCrush:
                result = new HeroCrushSkill();
                break;
            case SkillType.eLifeGuard:
                result = new HeroLifeGuardSkill();
                break;
            // SkillType.eDmg2Hp builds HeroDmg2HpSkill, while PassiveSkillType.eDmg2Hp in the
            // passive factory builds a different class; the two enums are separate.
            case SkillType.eDmg2Hp:
                result = new HeroDmg2HpSkill();
                break;
            // eUndead builds HeroFireRainSkill, a class whose name does not follow the enum value.
            case SkillType.eUndead:
                result = new HeroFireRainSkill();
                break;
            // eSuckAttack builds HeroSuckSkill, which drops part of the enum name.
            case SkillType.eSuckAttack:
                result = new HeroSuckSkill();
                break;
            case SkillType.eBloodSacrifice:
                result = new HeroBloodSacrificeSkill();
                break;
            case SkillType.eFogField:
                result = new HeroFogFieldSkill();
                break;
            case SkillType.eHeal:
                result = new HeroHealSkill();
                break;
            // eDodgeInc builds HeroDodgeSkill without the Inc suffix.
            case SkillType.eDodgeInc:
                result = new HeroDodgeSkill();
                break;
            // eBlock builds BlockPhysicSkill, the only class here without the Hero prefix.
            case SkillType.eBlock:
                result = new BlockPhysicSkill();
                break;
            case SkillType.eBounce:
                result = new HeroBounceSkill();
                break;
            case SkillType.eArmor:
                result = new HeroArmorSkill();
                break;
            case SkillType.eArmorShield:
                result = new HeroArmorShieldSkill();
                break;
            case SkillType.eAtk:
                result = new HeroAtkSkill();
                break;
            case SkillType.eAtkEx:
                result = new HeroAtkExSkill();
                break;
            case SkillType.eMagicCallEx:
                result = new HeroMagicCallExSkill();
                break;
            // eCoinAtk builds HeroCoinsAtkSkill, with the plural spelling.
            case SkillType.eCoinAtk:
                result = new HeroCoinsAtkSkill();
                break;
            // eFireBallEx builds HeroFireBallMultiSkill rather than a class with an Ex suffix,
            // unlike eAtkEx and eMagicCallEx.
            case SkillType.eFireBallEx:
                result = new HeroFireBallMultiSkill();
                break;
            case SkillType.eChangeState:
                result = new HeroChangeStateSkill();
                break;
            case SkillType.eAtkAndRestore:
                result = new HeroAtkAndRestoreSkill();
                break;
           case SkillType.eSunderAtkAndHp:
                result = new HeroSunderAtkAndHpSkill();
                break;
            case SkillType.eMultipleTarget:
                result = new HeroMultipleTargetSkill();
                break;
            case SkillType.eFrostEx:
                result = new HeroFrostExSkill();
                break;
            case SkillType.eStealAtk:
                result = new HeroStealAtkSkill();
                break;
            case SkillType.eHurtAll:
                result = new HeroHurtAllSkill();
                break;
            case SkillType.eRevenge:
                result = new HeroRevengeSkill();
                break;
            case SkillType.eArmorCleaner:
                result = new HeroArmorCleanerSkill();
                break;
            case SkillType.eMarker:
                result = new HeroMarkerSkill();
                break;
        }
        return result;
    }
}
