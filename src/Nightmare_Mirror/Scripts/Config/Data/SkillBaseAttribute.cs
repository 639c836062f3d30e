/*
 * Holds one hero skill's settings. Each sprite property falls back to the name skill_default when
 * its field is null or empty, and the class builds the localized mana cost text.
 */
using System;

[Serializable]
public class SkillBaseAttribute : Clonable
{
	
	// 根ID
	public int id;
	
	// 技能等级
	public int level;
		
	// 技能影响值
	public float val;
	
	// 多久可以用一次, 0表示只有一次
	public int coolRound;

	// 当前多少回合后可用
	public int round;
	
	// 消耗mp值
	public int mpCost;
	
	// 最低力量值
	public int reqStrength;
	
	// 最低敏捷度
	public int reqDex;
	
	// 最低智力
	public int reqIntelligence;

	// 最低耐力
	public int reqStamina;
	
	// 正常状态的图片
	public string normalSprite;
	
	// 选中图片
	public string hoverSprite;
	
	// 冷却时的图片
	public string disableSprite;
	
	// 名称
	public string skillName = "skill";
	
	// 英文名称
	public string skillNameEn = "skill";
	
	// 描述
	public string skillDetail = "hero skill";
	
	// 英文描述
	public string skillDetailEn= "hero skill";
	
	public SkillBaseAttribute()
	{
		
	}
	
	public string NormalSprite
	{
		get
		{
			return string.IsNullOrEmpty(normalSprite) ? "skill_default" : normalSprite;
		}
	}
	
	public string HoverSprite
	{
		get
		{
			return string.IsNullOrEmpty(hoverSprite) ? "skill_default" : hoverSprite;
		}
	}
	
	public string DisableSprite
	{
		get
		{
			return string.IsNullOrEmpty(disableSprite) ? "skill_default" : disableSprite;
		}
	}
	
	// 获取基本消耗
	public string GetSkillCost()
	{
		// The at_cost_mana template receives mpCost plus Hero.skillCostBuff, so an mpCost of 5
		// with a buff of 2 shows 7. A negative buff lowers the shown cost.
		return string.Format(Localization.Get("at_cost_mana"), mpCost + Hero.skillCostBuff);
	}
}
