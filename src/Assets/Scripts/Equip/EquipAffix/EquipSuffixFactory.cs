/*
 * Turns an equipment suffix code into a new affix instance, in the same way the prefix factory
 * handles EquipPrefixType. GenerateByType switches over the codes. Attribute affixes such as
 * HpAffix, MFAffix and StrengthAffix take an autoRefresh argument, and this factory leaves it at
 * its default of false. Damage, status and resource codes map to their own classes. The result
 * carries no attribute data, owner or target until the caller sets them, and unmatched codes yield
 * null.
 */
using UnityEngine;

/// <summary>
/// 后缀
/// </summary>
public enum EquipSuffixType
{
    eNone = 0,
    /// <summary>
    /// Values are not in declaration order. A value repeated here would make two case labels in
    /// GenerateByType equal, which stops the switch from compiling.
    /// </summary>
    eMF = 100,//mf
    eArmor = 101,//护甲
    eArmorRate = 601,
    eResistAll = 605,//抗性
    eMg = 107,//魔抗
    eDodge = 108,//闪避
    eBlock = 110,//格挡
    eDex = 109,//灵敏

    eStamina = 113,//体力
    eHpMax = 111,//生命
    eMpMax = 112,//法力
    eExp  = 501, //经验
    eCoin = 502, //铜钱
    eThunderDmg = 304,//雷伤
    eFrostDmg = 303,//冰伤
    eArmorSunderRate=602,//破甲
    eArmorSunder=302,//破甲
    eFireDmg = 301,//火伤
    eCritical = 104, //爆击率
    eAtkRate = 106, //攻击率
    eIntelligence=105, //智力
    eStrength=103, //力量
    eBleedM=606, // 流血
    /// <summary>
    /// With no explicit value, this member takes the previous member's value plus one, so
    /// eAttackByMp equals 607 because eBleedM is 606. Inserting a member between the two would
    /// shift it.
    /// </summary>
    eAttackByMp,
}
public class EquipSuffixFactory {
    
     
    /// <summary>
    /// The code is the only input, so per-item numbers must be applied to the returned object
    /// afterwards through its own setters.
    /// </summary>
    public static AffixSkillBase GenerateByType(EquipSuffixType type)
    {        
        AffixSkillBase root = null;
        switch(type)
        {
            //防御,    
            case EquipSuffixType.eMF:
                // MFAffix and the other attribute affixes built below get autoRefresh false from
                // their default constructor argument.
                root = new MFAffix();
                break;
            case EquipSuffixType.eArmor:
                root = new ArmorAffix();
                break;
            case EquipSuffixType.eArmorRate:
                root = new ArmorRateAffix();
                break;
            case EquipSuffixType.eResistAll:
                root = new ResistAllAffix();
                break;
            case EquipSuffixType.eMg:
                root = new MgAffix();
                break;
            case EquipSuffixType.eDodge:
                root = new DodgeRateIncAffix();
                break;
            case EquipSuffixType.eBlock:
                root = new BlockAffix();
                break;
            case EquipSuffixType.eDex:
                root = new DexAffix();
                break;
            case EquipSuffixType.eStamina:
                root = new StaminaAffix();
                break;
            case EquipSuffixType.eHpMax:
                root = new HpAffix();
                break;
            case EquipSuffixType.eMpMax:
                root = new MpAffix();
                break;
             //辅助     
            case EquipSuffixType.eExp:
                root = new ExpAffix();
                break;
            case EquipSuffixType.eCoin:
                root = new CoinAffix();
                break;
            //伤
            case EquipSuffixType.eThunderDmg:
                root = new ElementalThunderAffix();
                break;
            case EquipSuffixType.eFrostDmg:
                root = new ElementalFrostAffix();
                break;
            case EquipSuffixType.eArmorSunderRate:
                root = new ArmorSunderRateAffix();
                break;
            // eArmorSunder (302) builds ArmorSunderExAffix, while eArmorSunderRate (602) builds
            // ArmorSunderRateAffix. The two share a label comment but produce different classes.
            case EquipSuffixType.eArmorSunder:
                root = new ArmorSunderExAffix();
                break;
            case EquipSuffixType.eFireDmg:
                root = new ElementalFireAffix();
                break;
            //物理
            case EquipSuffixType.eCritical:
                root = new CriticalAffix();
                break;
            case EquipSuffixType.eAtkRate:
                root = new AttackRateAffix();
                break;
            //攻击属性
            case EquipSuffixType.eIntelligence:
                root = new IntelligenceAffix();
                break;
            case EquipSuffixType.eStrength:
                root = new StrengthAffix();
                break;
            //状态  
            case EquipSuffixType.eBleedM:
                root = new BleedMAffix();
                break;
            case EquipSuffixType.eAttackByMp:
                root = new AttackDmgByMpAffix();
                break;
            // Unmatched codes, including eNone and eAttackByMp's neighbours outside the list,
            // leave root null.
            default:
                break;
        }
        return root;

    }
}
