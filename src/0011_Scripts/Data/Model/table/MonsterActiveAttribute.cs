/*
 * Holds a monster active skill's type, trigger rate and text, a count limit defaulting to 1, and a
 * sprite name.
 */
using UnityEngine;

[System.Serializable]
public class MonsterActiveSkillAttribute : SkillBaseAttribute
{
    public MonsterActiveSkillType skillType;
    public float triggerRate;
    public string triggerDetail="active trigger";
    public int maxCount=1;
    public string specialSpriteName=string.Empty;
}
