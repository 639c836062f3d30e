/*
 * Maps an equipment prefix code to a newly built affix object. EquipPrefixType holds the numeric
 * codes, and GenerateByType switches on them, calling each class's parameterless constructor. The
 * object comes back bare, with its attributes, owner and target supplied later through methods
 * such as SetAffixAttr and SetOwner. Codes with no case, eNone among them, give null.
 */
using UnityEngine;

/// <summary>
/// The explicit values are codes, not a sequence, and they are listed out of numeric order (506
/// sits between 500 and 502). Several labels build classes with different names, such as eFreezeM
/// building FrostMAffix, so check the factory case rather than the label.
/// </summary>
public enum EquipPrefixType
{
    eNone = 0,
    eTurnOverDmg= 401,
    eStunM = 500,// 眩晕
    ePoisonM=506,//中毒
    eFreezeM = 502,// 冰冻
    eHitRate=504,//精准
    eRestoreHpByKill=505,//吞噬血肉
    eRestoreMpByKill=507,//吞噬灵魂
    eRestoreHpByHit=508,//吸血

    eStealHpByHit = 306,//偷取生命

    eMultipleGrid = 1001,//群体点击 
    eRestoreHpByGrid = 1002,//地格恢复
    eRestoreHpByRound = 1003,//回合恢复
    eRestoreHpByLevel=1004,//关卡恢复
    eRestoreMpByLevel=1005,//法力回复
    eSputter = 1006,//溅射
    eBrambles = 1007,//荆棘
}
public class EquipPrefixFactory {
    /// <summary>
    /// Every call builds a fresh instance, so two calls never return the same affix object.
    /// </summary>
    public static AffixSkillBase GenerateByType(EquipPrefixType type)
    {
        AffixSkillBase root = null;
        switch (type)
        {
           
            // eTurnOverDmg builds GridRoundAtkAffix, which hits a monster on the triggering grid.
            case EquipPrefixType.eTurnOverDmg:
                root = new GridRoundAtkAffix();
                break;
            case EquipPrefixType.eStunM:
                root = new StunMAffix();
                break;
            case EquipPrefixType.ePoisonM:
                root = new PoisonMAffix();
                break;
            case EquipPrefixType.eFreezeM:
                root = new FrostMAffix();
                break;
            case EquipPrefixType.eHitRate:
                root = new HitRateAffix();
                break;            
            case EquipPrefixType.eRestoreHpByKill:
                root = new HpIncByKillAffix();
                break;
            case EquipPrefixType.eRestoreMpByKill:
                root = new MpIncByKillAffix();
                break;
            case EquipPrefixType.eRestoreHpByHit:
                root = new HpIncByHitAffix();
                break;
            case EquipPrefixType.eStealHpByHit:
                root = new SuckBloodByHitAffix();
                break;
            case EquipPrefixType.eMultipleGrid:
                root = new GridRoundTwiceAffix();
                break;
            case EquipPrefixType.eRestoreHpByGrid:
                root = new GridRoundHpAffix();
                break;
            case EquipPrefixType.eRestoreHpByRound:
                root = new RoundHpAffix();
                break;
            case EquipPrefixType.eRestoreHpByLevel:
                root = new LevelHpAffix();
                break;
            case EquipPrefixType.eRestoreMpByLevel:
                root = new LevelMpAffix();
                break;
            case EquipPrefixType.eSputter:
                root = new SputterAffix();
                break;
            case EquipPrefixType.eBrambles:
                root = new BounceAffix();
                break;
            // eNone, and any integer cast to this enum without a matching case, falls through
            // here, so the method returns null and callers need a null check.
            default:
                break;

        }
        return root;
    }
}
