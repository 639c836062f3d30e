/*
 * Builds a new monster active-skill object for a monster skill type on each call. Any type without
 * a case returns null.
 */
using UnityEngine;

public class MonsterSkillFactory
{
    public static MonsterSkillBase GenerateByType(MonsterActiveSkillType type)
    {
        MonsterSkillBase result = null;
        switch (type)
        {
            case MonsterActiveSkillType.eReduceHp:
                result = new MonsterHpDecSkill();
                break;
            // eReduceDef and eReduceResist build the armor and resist sunder classes, whose names
            // do not follow the enum values.
            case MonsterActiveSkillType.eReduceDef:
                result = new MonsterArmorSunderSkill();
                break;
            case MonsterActiveSkillType.eReduceResist:
                result = new MonsterResistSunderSkill();
                break;
            case MonsterActiveSkillType.eHurtEnhance:
                result = new MonsterHurtEnhanceSkill();
                break;
            // The four ball types fall through to one MonsterElemetalEnchantingSkill built with no
            // argument, so the constructor receives nothing that tells fire, thunder, ice or
            // poison apart.
            case MonsterActiveSkillType.eFireBall:
            case MonsterActiveSkillType.eThunderBall:
            case MonsterActiveSkillType.eIceBall:
            case MonsterActiveSkillType.ePoisonBall:
                result = new MonsterElemetalEnchantingSkill();
                break;
            case MonsterActiveSkillType.eBleeding:
                result = new MonsterBleedingSkill();
                break;
            case MonsterActiveSkillType.eBurning:
                result = new MonsterBurningSkill();
                break;
            case MonsterActiveSkillType.ePoison:
                result = new MonsterPoisonSkill();
                break;
            // eReduceHurt builds MonsterMgSkill, another class whose name does not follow the enum
            // value.
            case MonsterActiveSkillType.eReduceHurt:
                result = new MonsterMgSkill();
                break;
            case MonsterActiveSkillType.eCurse:
                result = new MonsterCurseSkill();
                break;
        }
        return result;
    }
}
