/*
 * Keeps one shared skill instance for each MonsterActiveSkillType in the static skillMap: AddInst
 * creates it on the first request and returns the stored one afterwards, and RemoveInst drops it.
 */
using System;
using System.Collections.Generic;

public class MonsterSkillImpBase : SkillBase {
    public static Dictionary<MonsterActiveSkillType, MonsterSkillImpBase> skillMap = new Dictionary<MonsterActiveSkillType, MonsterSkillImpBase>();
    protected MonsterActiveSkillType skillType = MonsterActiveSkillType.eUnknow;
    public MonsterSkillImpBase()
    {
        isSetReleaseState = false;
    }
    public static MonsterSkillImpBase AddInst(MonsterActiveSkillType type, Type classType)
    {
        // For a type that is already registered, classType is ignored and the first instance is
        // returned.
        if (skillMap.ContainsKey(type))
        {
            return skillMap[type];
        }

        // classType needs a parameterless constructor and must derive from this class, or the
        // creation or the cast throws.
        MonsterSkillImpBase inst = (MonsterSkillImpBase)Activator.CreateInstance(classType);
        if (inst != null)
        {
            inst.skillType = type;
            skillMap[type] = inst;
        }

        return inst;
    }
    public static void RemoveInst(MonsterActiveSkillType type)
    {
        if (skillMap.ContainsKey(type))
        {
            skillMap.Remove(type);
        }
    }
}
