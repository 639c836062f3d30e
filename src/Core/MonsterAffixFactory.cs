/*
 * Maps a MonsterAffixType to a new AffixSkillBase instance, one object per call so that monsters
 * never share an affix. A type with no case returns null, which callers need to handle. The switch
 * covers normal, elite and boss affixes. Several enum names differ from their class names, so
 * searching for the class by the enum name can fail.
 */
using UnityEngine;

public class MonsterAffixFactory
{
    /// <summary>
    /// Flag-taking classes such as ResistMAffix, ArmorIgnorAffix, MgAffix, AllImmuneAffix,
    /// PoisonImmuneAffix, DodgeRateIncAffix, the two immune affixes, BounceExAffix and Hp2AtkAffix
    /// all receive false here.
    /// </summary>
    public static AffixSkillBase GenerateByType(MonsterAffixType type)
    {
        AffixSkillBase skill = null;
        switch (type)
        {
            case MonsterAffixType.eSpecialAttack:
                skill = new SpecialAttackAffix();
                break;
            case MonsterAffixType.eRebirth:
                skill = new RebirthAffix();
                break;
            case MonsterAffixType.eSuckBlood:
                skill = new SuckBloodAffix();
                break;
            case MonsterAffixType.eHurtAura:
                skill = new HurtAuraAffix();
                break;
            case MonsterAffixType.eMagicResist:
                skill = new ResistMAffix(false);
                break;
            case MonsterAffixType.ePuncture:
                skill = new ArmorIgnorAffix(false);
                break;
            case MonsterAffixType.eThornArmor:
                // eThornArmor builds BounceAffix and eIronSkin builds MgAffix; the names do not
                // match.
                skill = new BounceAffix();
                break;
            case MonsterAffixType.eIronSkin:
                skill = new MgAffix(false);
                break;
            case MonsterAffixType.eGuard:
                // eGuard builds ArmorAllMonsterAffix, while the elite eEliteGuardOnce builds
                // GuardAllMonsterAffix.
                skill = new ArmorAllMonsterAffix();
                break;
            case MonsterAffixType.eGodMode:
				skill = new AllImmuneAffix(false);
				break;
            case MonsterAffixType.ePoisonMonster:
				skill = new PoisonImmuneAffix(false);
				break;
            case MonsterAffixType.eClone:
                skill = new MakeMonstersAffix();
				break;
            case MonsterAffixType.eSkillLock:
                skill = new SkillLockAffix();
                break;
            case MonsterAffixType.eExitGuard:
                skill = new ExitGuardAffix();
                break;
            case MonsterAffixType.eHpRestoreLock:
                skill = new HpRestoreLockAffix();
                break;
            case MonsterAffixType.eMbRestoreLock:
                skill = new MbRestoreLockAffix();
                break;
            case MonsterAffixType.eTakeAdvantage:
                skill = new TakeAdvantageAffix();
                break;
            case MonsterAffixType.eMagicBurning:
                // The class name is spelled MagicBuringAffix, while eMagicBurningEx builds
                // MagicBurningExAffix.
                skill = new MagicBuringAffix();
                break;
            case MonsterAffixType.eMagicBurningEx:
                skill = new MagicBurningExAffix();
                break;
            case MonsterAffixType.eExplode:
                skill = new ExplodeAffix();
                break;
            case MonsterAffixType.eMbLock:
                skill = new MagicBottleLockAffix();
                break;
            case MonsterAffixType.eHitRateDec:
                skill = new HitRateDecAffix();
                break;
            case MonsterAffixType.eMgAura:
                skill = new MgAuraAffix();
                break;
			case MonsterAffixType.eAtkAuraEx:
				skill = new AtkAuraExAffix();
				break;
			case MonsterAffixType.eAnger: 
				skill = new AngerAffix();
				break;
			case MonsterAffixType.eSkull:
				skill = new SkullAffix();
				break;
			case MonsterAffixType.eDodgeRateInc:
				skill = new DodgeRateIncAffix(false);
				break;
			case MonsterAffixType.eMpRestoreLock:
				skill = new MpRestoreLockAffix();
				break;
			case MonsterAffixType.ePhysicalImmune:
				skill = new PhysicalImmuneAffix(false);
				break;
			case MonsterAffixType.eMagicalImmune:
				skill = new MagicalImmuneAffix(false);
				break;
			case MonsterAffixType.eDeathByGrid:
				skill = new DeathByGridAffix();
				break;
			case MonsterAffixType.eDeathLine:
				skill = new DeathLineAffix();
				break;
			case MonsterAffixType.eGridRoundHpRate:
				skill = new GridRoundHpRateAffix();
				break;
			case MonsterAffixType.eArmorSunder:
				skill = new ArmorSunderAffix();
				break;
			case MonsterAffixType.eResistSunder:
				skill = new ResistSunderAffix();
				break;
			case MonsterAffixType.eMgSunder:
				skill = new MgSunderAffix();
				break;
			case MonsterAffixType.eHurtByMonsterCounts:
				skill = new HurtByMonsterCountsAffix();
				break;
			case MonsterAffixType.eHurtBySkullCounts:
				skill = new HurtBySkullCountsAffix();
				break;
			case MonsterAffixType.eCallerEx:
				skill = new CallerExAffix();
				break;
            // 精英词缀
			case MonsterAffixType.eEliteGridLock:
				// eEliteGridLock builds AllGridBlockAffix and eEliteAttackCall builds
				// AtkAuraAffix; the non-elite eAtkAuraEx builds AtkAuraExAffix.
				skill = new AllGridBlockAffix();
				break;
			case MonsterAffixType.eEliteCurer:
				skill = new CurerAffix();
				break;
			case MonsterAffixType.eEliteAttackCall:
				skill = new AtkAuraAffix();
				break;
			case MonsterAffixType.eEliteCowardice:
				skill = new CowardiceAffix();
				break;
			case MonsterAffixType.eEliteShareLife:
				skill = new ShareHpAffix();
				break;
			case MonsterAffixType.eEliteGuardOnce:
				skill = new GuardAllMonsterAffix();
				break;
			case MonsterAffixType.eEliteResistAura:
				skill = new ResistAuraAffix();
				break;
			case MonsterAffixType.eEliteRebirthEx:
				skill = new RebirthExAffix();
				break;
			case MonsterAffixType.eEliteExplodeEx:
				skill = new ExplodeExAffix();
				break;
			case MonsterAffixType.eEliteSuckBloodEx:
				skill = new SuckBloodExAffix();
				break;
			case MonsterAffixType.eEliteBounceEx:
				skill = new BounceExAffix(false);
				break;
			case MonsterAffixType.eEliteLifeAura:
				skill = new LifeAuraAffix();
				break;
			case MonsterAffixType.eEliteSpecialAttackEx:
				skill = new SpecialAttackExAffix();
				break;
			case MonsterAffixType.eEliteHp2Atk:
				skill = new Hp2AtkAffix(false);
				break;
			case MonsterAffixType.eEliteArmorSuck:
				skill = new ArmorSuckAffix();
				break;
			case MonsterAffixType.eEliteUndeadAura:
				skill = new UndeadAuraAffix();
				break;
			// Cases from here on carry no eElite prefix, although they come after the elite block.
			case MonsterAffixType.eEscape:
                skill = new EscapeAffix();
				break;
			case MonsterAffixType.eCaller:
                skill = new CallerAffix();
				break;
            case MonsterAffixType.eExplorer:
                // eExplorer builds the class Explorer, whose name has no Affix suffix.
                skill = new Explorer();
                break;
			case MonsterAffixType.eEtch:
                skill = new EtchAffix();
				break;
			case MonsterAffixType.eWeaken:
                skill = new WeakenAffix();
				break;
            case MonsterAffixType.eCurse:
                // EtchAffix, WeakenAffix and CurseAffix are also the classes whose static Cleaner
                // methods EventResultFactory calls for eDebuffClear.
                skill = new CurseAffix();
				break;
			case MonsterAffixType.eDmgTransfer:
				skill = new DmgTransferAffix();
				break;
			case MonsterAffixType.eFirstStrike:
				skill = new FirstStrikeAffix();
				break;
			case MonsterAffixType.eDodgeDec:
				skill = new DodgeDecAffix();
				break;
			case MonsterAffixType.eUnblock:
				skill = new UnblockAffix();
				break;
			case MonsterAffixType.eNecromancer:
                skill = new NecromancerAffix();
				break;
			case MonsterAffixType.eAtkAuraOfBoss:
				skill = new AtkAuraOfBossAffix();
				break;
			case MonsterAffixType.eMgAuraOfBoss:
				skill = new MgAuraOfBossAffix();
				break;
			case MonsterAffixType.eCureBoss:
				// eCureBoss builds CurerBossAffix, while the elite eEliteCurer builds CurerAffix.
				skill = new CurerBossAffix();
				break;
			case MonsterAffixType.eMgAuraOfNormal:
				skill = new MgAuraOfNormalAffix();
				break;
        }
        return skill;
    }

}
