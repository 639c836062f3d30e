/// <summary>
/// 事件结果类型 (keys of the Lua EventResult table)
/// </summary>
public enum QuestEventResultType
{
    /// <summary>
    /// Members take implicit values from 0 in order, so inserting or moving one shifts every later
    /// value, and any stored int must change with it.
    /// </summary>
    eCurseOfHp,

    eCurseOfHpByRate,

    eCurseOfMp,

    eCurseOfDex,

    eCurseOfStrength,

    eCurseOfStamina,

    eCurseOfIntelligence,

    eCurseOfDied,

    eCurseOfAtk,

    eCurseOfLucky,

    eCurseOfAllAttr,

    eCurseOfSoul,

    eBlessOfAtk,

    eBlessOfHp,

    eBlessOfMp,

    eBlessOfExp,

    eBlessOfDex,

    eBlessOfStrength,

    eBlessOfStamina,

    eBlessOfIntelligence,

    eBlessOfLucky,

    eBlessOfAllAttr,

    eBlessOfSoul,

    /// <summary>
    /// Restore and Lose each come in pairs of a partial and an All variant for hp, mp, soul and
    /// armor.
    /// </summary>
    eRestoreHp,

    eRestoreAllHp,

    eRestoreMp,

    eRestoreAllMp,

    eRestoreSoul,

    eRestoreAllSoul,

    eRestoreArmor,

    eRestoreAllArmor,

    eLoseHp,

    eLoseAllHp,

    eLoseMp,

    eLoseAllMp,

    eLoseSoul,

    eLoseAllSoul,

    eLoseArmor,

    eLoseAllArmor,

    eLoseRandomEquip,

    eLoseMagicEquip,

    eLoseRareEquip,

    eLoseAllEquip,

    eLoseRandomProp,

    eLoseAllProp,

    eLoseRandomSkill,

    eLoseAllSkill,

    eLoseCoin,

    eLoseCoinByRate,

    /// <summary>
    /// Rune stone results come as a random pick or as a specific gold, silver or copper kind, in
    /// both the Lose and the Give form.
    /// </summary>
    eLoseRandomRuneStone,

    eLoseGoldRuneStone,

    eLoseSilverRuneStone,

    eLoseCopperRuneStone,

    eLoseRandomTattoo,

    eGiveRandomEquip,

    eGiveMagicEquip,

    eGiveRareEquip,

    eGiveRareOrMagicEquip,

    eGiveRandomProp,

    eGiveCoin,

    eGiveRandomRuneStone,

    eGiveGoldRuneStone,

    eGiveSilverRuneStone,

    eGiveCopperRuneStone,

    eGiveRandomTattoo,

    eChangeCopperRuneStone,

    eChangeSilverRuneStone,

    eChangeGoldRuneStone,

    eDebuffClear,

    eLearnRandomSkill,

    eDeposit,

    eSatiGod,

    eBetrayalGod,

    eBetrayalGodWithOutDebuff,

    eDmgMagicBuff,

    eMarkAllMonster,

    eMarkAllTrap,

    eGoNextLevel,

    eUpgrade,

    eBeAttacked,

    eLeaveSubScene,

    eNothingHappened,

    eBanRemoteAttack,

    eGameOver,

    /// <summary>
    /// Appending new members after this one leaves every existing value unchanged.
    /// </summary>
    ePlusForever,
}
