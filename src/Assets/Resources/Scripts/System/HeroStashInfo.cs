/*
 * A serializable snapshot of a hero: experience, armor, attribute sets, equipment lists, props,
 * skills, damage modifiers, stacking debuff values with their counts, god data and statistics.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HeroStashInfo
{
	/// <summary>
	/// Checks every reference member except statisticsObj. The list fields start non-null but can
	/// still be assigned null, so they are checked too. Any null logs a message and gives false.
	/// </summary>
	public bool CheckDataValid()
	{
		if (baseAttr == null || finalAttr == null || maxAttr == null || equipEnhanceAttr == null || enhanceAttr == null || magicBltStashInfo == null || buffDisplayList == null || equipedEquipList == null || unequipedEquipList == null || backupEquipList == null || propTypeList == null || skillTypeList == null || godStashList == null)
		{
			Debug.Log("HeroStashInfo CheckDataValid false");
			return false;
		}
		return true;
	}

	public int exp;

	public int preArmor;

	public int curArmor;

	public int maxArmor;

	public ActorAttribute baseAttr;

	public ActorAttribute finalAttr;

	public ActorAttribute maxAttr;

	public EquipAttribute equipEnhanceAttr;

	public BaseAttribute enhanceAttr;

	public List<int> buffDisplayList = new List<int>();

	public List<EquipAttribute> equipedEquipList = new List<EquipAttribute>();

	public List<EquipAttribute> unequipedEquipList = new List<EquipAttribute>();

	public List<EquipAttribute> backupEquipList = new List<EquipAttribute>();

	public List<PropType> propTypeList = new List<PropType>();

	public List<SkillType> skillTypeList = new List<SkillType>();

	public MagicBltStashInfo magicBltStashInfo;

	public int dmgAllBuff;

	public int dmgPhyBuff;

	public int dmgMagBuff;

	public int takeDmgAllDebuff;

	public int takeDmgPhyDeuff;

	public int takeDmgMagDebuff;

	public int curseVal;

	public int curseOverlapCount;

	public int etchVal;

	public int etchOverlapCount;

	public int weakenVal;

	public int weakenOverlapCount;

	public GodType curGodType;

	public List<GodStashInfo> godStashList = new List<GodStashInfo>();

	public int betrayalCounts;

	public int prayCounts;

	public DataInfo statisticsObj;
}
