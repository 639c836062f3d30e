/*
 * Extends the shared skill attributes with a skill type and a learn cost. It checks the current
 * hero's total attributes (eGetAll) against the four inherited requirements, both to decide
 * whether the skill can be learned and to build its display text.
 */
using UnityEngine;
using System;

#region Normal

[System.Serializable]
public class HeroSkillAttribute : SkillBaseAttribute
{
	public HeroSkillAttribute(){}
	public SkillType skillType;

    public int learnCost;

	/// <summary>
	/// All four requirements must be met; a value equal to the requirement passes.
	/// </summary>
	public bool IsCanBeLearned(){
		EquipAttribute heroAttr = Hero.GetCurHero().GetTotalAttrVal(AttrOperateAction.eGetAll);
		if (heroAttr.stamina >= reqStamina && heroAttr.strength >= reqStrength
		    && heroAttr.dex >= reqDex && heroAttr.intelligence >= reqIntelligence) {
			return true;
		}

		return false;
	}

    /// <summary>
    /// Adds one line per unmet requirement in the order strength, intelligence, dex, stamina, wraps
    /// them in the [FF0000]...[-] markup and appends the skill detail. When every requirement is
    /// met, the wrapper is empty.
    /// </summary>
    public string GetDisplayDetail() {
	    EquipAttribute heroAttr = Hero.GetCurHero().GetTotalAttrVal(AttrOperateAction.eGetAll);
		string reqStr = string.Empty;
		if (heroAttr.strength < reqStrength) {
            reqStr = GameData.localizationMap[LocalizationType.eRequireStr] + " " + GameData.localizationMap[LocalizationType.eStrength] + " : " + reqStrength + "\n";
		}

		string intStr = string.Empty;
		if (heroAttr.intelligence < reqIntelligence) {
            intStr = GameData.localizationMap[LocalizationType.eRequireStr] + " " + GameData.localizationMap[LocalizationType.eIntelligence] + " : " + reqIntelligence + "\n";
		}

		string dexStr = string.Empty;
		if (heroAttr.dex < reqDex) {
            dexStr = GameData.localizationMap[LocalizationType.eRequireStr] + " " + GameData.localizationMap[LocalizationType.eDex] + " : " + reqDex + "\n";
		}

		string staminaStr = string.Empty;
		if (heroAttr.stamina < reqStamina) {
            staminaStr = GameData.localizationMap[LocalizationType.eRequireStr] + " " + GameData.localizationMap[LocalizationType.eStamina] + " : " + reqStamina + "\n";
		}

		return string.Format("[FF0000]{0}{1}{2}{3}[-]", reqStr, intStr, dexStr, staminaStr) + skillDetail;
	}

}

#endregion
