/*
 * Skill data that adds a manual-skill type and an intelligencePlus value to SkillBaseAttribute.
 */
using UnityEngine;
using System;

[Serializable]
public class EquipManualSkillAttribute : SkillBaseAttribute
{
    public EquipManualSkillType type;
    public float intelligencePlus = 0.0f;

    public EquipManualSkillAttribute()
    {

    }
}
