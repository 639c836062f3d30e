/// <summary>
/// 怪物词缀类型
/// </summary>
public enum MonsterAffixType
{
    /// <summary>
    /// Names shared with ActorDebuffState carry other values here, e.g. eTakeAdvantage 29 against
    /// 11 and eCurse 76 against 20, so the enums don't cast.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 魔法抵抗
    /// </summary>
    eMagicResist,

    /// <summary>
    ///某种特种攻击
    /// </summary>
    eSpecialAttack,

    /// <summary>
    /// 铁之皮肤
    /// </summary>
    eIronSkin,

    /// <summary>
    /// 克隆
    /// </summary>
    eClone,

    /// <summary>
    ///倍数克隆
    /// </summary>
    eMutipleClone,

    /// <summary>
    /// 频繁防御
    /// </summary>
    eGuard,

    /// <summary>
    /// 冰冻光环
    /// </summary>
    eFrostAura,

    /// <summary>
    /// 火焰光环
    /// </summary>
    eFireAura,

    /// <summary>
    /// 闪电光环
    /// </summary>
    eThunderAura,

    /// <summary>
    ///复活
    /// </summary>
    eRebirth,

    /// <summary>
    /// 回复之道
    /// </summary>
    ePoisonMonster,

    /// <summary>
    /// 伤害光环
    /// </summary>
    eHurtAura,

    /// <summary>
    /// 穿刺
    /// </summary>
    ePuncture,

    /// <summary>
    /// 精准
    /// </summary>
    eAccurate,

    /// <summary>
    /// 荆棘皮肤
    /// </summary>
    eThornArmor,

    /// <summary>
    /// 毒性光环
    /// </summary>
    ePoisonAura,

    /// <summary>
    /// 无敌
    /// </summary>
    eGodMode,

    /// <summary>
    /// 吸血
    /// </summary>
    eSuckBlood,

    /// <summary>
    /// 灼烧
    /// </summary>
    eMagicBurning,

    /// <summary>
    /// 强灼烧
    /// </summary>
    eMagicBurningEx,

    /// <summary>
    /// 爆炸
    /// </summary>
    eExplode,

    /// <summary>
    /// 技能锁
    /// </summary>
    eMbLock,

    /// <summary>
    /// 技能锁
    /// </summary>
    eSkillLock,

    /// <summary>
    /// 黏住敌人
    /// </summary>
    eExitGuard,

    /// <summary>
    /// 吸血鬼
    /// </summary>
    eHpRestoreLock,

    /// <summary>
    /// 死亡回音
    /// </summary>
    eMpRestoreLock,

    /// <summary>
    /// 法力屏障
    /// </summary>
    eMbRestoreLock,

    /// <summary>
    /// 勇者回响
    /// </summary>
    eMagicRestoreLock,

    /// <summary>
    /// 伏击
    /// </summary>
    eTakeAdvantage,

    /// <summary>
    /// 降低命中
    /// </summary>
    eHitRateDec,

    /// <summary>
    /// 魔抗光环
    /// </summary>
    eMgAura,

    /// <summary>
    /// 强大的敌人
    /// </summary>
    eAtkAuraEx,

    /// <summary>
    /// 愤怒（攻击+2）
    /// </summary>
    eAnger,

    /// <summary>
    /// 死亡凝视
    /// </summary>
    eSkull,

    /// <summary>
    /// 动若脱兔
    /// </summary>
    eDodgeRateInc,

    /// <summary>
    /// 物理免疫
    /// </summary>
    ePhysicalImmune,

    /// <summary>
    /// Values are sequential, not bit flags: eMagicalImmune is 37, so OR-ing two affixes yields
    /// some other affix.
    /// </summary>
    eMagicalImmune,

    eDeathLine,

    eGridRoundHpRate,

    eDeathByGrid,

    /// <summary>
    /// eArmorSunder here is 41 and eResistSunder 42, against 6 and 7 in ActorDebuffState.
    /// </summary>
    eArmorSunder,

    eResistSunder,

    eMgSunder,

    eHurtByMonsterCounts,

    eHurtBySkullCounts,

    /// <summary>
    /// eCallerEx is 46 and eCaller 73; the eElite block follows, from eEliteGridLock at 47 to
    /// eEliteUndeadAura at 71.
    /// </summary>
    eCallerEx,

    /// <summary>
    /// 禁锢
    /// </summary>
    eEliteGridLock,

    /// <summary>
    /// 生命禁锢
    /// </summary>
    eEliteLifeLock,

    /// <summary>
    /// 隐身
    /// </summary>
    eEliteHide,

    /// <summary>
    /// 恐惧
    /// </summary>
    eEliteFear,

    /// <summary>
    /// 伤害转移
    /// </summary>
    eEliteHurtTransfer,

    /// <summary>
    /// 夹带防御
    /// </summary>
    eEliteBlockCall,

    /// <summary>
    /// 夹带攻击
    /// </summary>
    eEliteAttackCall,

    /// <summary>
    /// 减伤
    /// </summary>
    eEliteHurtReduce,

    /// <summary>
    /// 抗性提升
    /// </summary>
    eEliteResistUp,

    /// <summary>
    /// 治疗
    /// </summary>
    eEliteTreat,

    /// <summary>
    /// 闪避补给
    /// </summary>
    eEliteDodgeDonate,

    /// <summary>
    /// 恢复
    /// </summary>
    eEliteCurer,

    /// <summary>
    /// 怯懦
    /// </summary>
    eEliteCowardice,

    /// <summary>
    /// 共享生命
    /// </summary>
    eEliteShareLife,

    /// <summary>
    /// 守卫
    /// </summary>
    eEliteGuardOnce,

    /// <summary>
    ///魔抗光环
    /// </summary>
    eEliteResistAura,

    /// <summary>
    /// 复活
    /// </summary>
    eEliteRebirthEx,

    /// <summary>
    /// 爆炸
    /// </summary>
    eEliteExplodeEx,

    /// <summary>
    ///吸血
    /// </summary>
    eEliteSuckBloodEx,

    /// <summary>
    /// 弹簧
    /// </summary>
    eEliteBounceEx,

    /// <summary>
    /// 生命光环
    /// </summary>
    eEliteLifeAura,

    /// <summary>
    /// 特别打击
    /// </summary>
    eEliteSpecialAttackEx,

    /// <summary>
    /// 攻防转换
    /// </summary>
    eEliteHp2Atk,

    /// <summary>
    /// 护甲吸取
    /// </summary>
    eEliteArmorSuck,

    /// <summary>
    /// 亡者光环
    /// </summary>
    eEliteUndeadAura,

    /// <summary>
    /// 有技术的
    /// </summary>
    eEscape,

    /// <summary>
    /// 战术指导
    /// </summary>
    eCaller,

    /// <summary>
    /// 侵蚀
    /// </summary>
    eEtch,

    /// <summary>
    /// 虚弱
    /// </summary>
    eWeaken,

    /// <summary>
    /// 诅咒
    /// </summary>
    eCurse,

    /// <summary>
    /// 伤害转移
    /// </summary>
    eDmgTransfer,

    /// <summary>
    /// 先手
    /// </summary>
    eFirstStrike,

    /// <summary>
    /// 运筹帷幄
    /// </summary>
    eDodgeDec,

    /// <summary>
    /// eExplorer 80, eUnblock 81 and eNecromancer 82 sit between eDodgeDec 79 and the boss auras.
    /// </summary>
    eExplorer,

    /// <summary>
    /// eUnblock here is 81, while eUnblock in ActorBehaviorState is 8.
    /// </summary>
    eUnblock,

    eNecromancer,

    /// <summary>
    /// 头目光环
    /// </summary>
    eAtkAuraOfBoss,

    /// <summary>
    /// 头目光魔抗光环
    /// </summary>
    eMgAuraOfBoss,

    /// <summary>
    /// 头目恢复
    /// </summary>
    eCureBoss,

    /// <summary>
    /// 普通光环魔抗
    /// </summary>
    eMgAuraOfNormal,
    
    /// <summary>
    /// eMax is 87, one past eMgAuraOfNormal; a member inserted anywhere earlier renumbers every
    /// later affix and eMax.
    /// </summary>
    eMax
}
