/*
 * When its avatar is clicked, copies the bound hero's level and base attributes into detail labels
 * found by object name. It also hands the hero's skills to the skill slots and the hero itself to
 * the select button.
 */
using UnityEngine;

public class HeroSelectAvatarButton : MonoBehaviour
{
	public HeroAttrClone attr;

	/// <summary>
	/// NGUI sends OnClick when the avatar is clicked. HeroSelectScene also sends it to the active
	/// hero's avatar so that hero's details show at start.
	/// </summary>
	private void OnClick()
	{
		var level = GameObject.Find("hero_lv").GetComponent<UILabel>();
		level.text = attr.level.ToString();
		var hp = GameObject.Find("hp").GetComponent<UILabel>();
		hp.text = attr.baseAttr.hp.ToString();
		var mp = GameObject.Find("mp").GetComponent<UILabel>();
		mp.text = attr.baseAttr.magic.ToString();
		var strength = GameObject.Find("strength").GetComponent<UILabel>();
		strength.text = attr.baseAttr.strength.ToString();
		var agile = GameObject.Find("agile").GetComponent<UILabel>();
		agile.text = attr.baseAttr.dex.ToString();
		var intelligence = GameObject.Find("intelligence").GetComponent<UILabel>();
		intelligence.text = attr.baseAttr.intelligence.ToString();
		var stamina = GameObject.Find("endurance").GetComponent<UILabel>();
		stamina.text = attr.baseAttr.stamina.ToString();
		var heroPic = GameObject.Find("hero_pic").GetComponent<UISprite>();
		heroPic.spriteName = gameObject.GetComponent<UISprite>().spriteName;
		// Slot names are 1-based, so skill i goes to "skills_pic_" followed by i + 1. Missing
		// slots are skipped. A skill that is not a HeroSkillAttribute arrives as null, which
		// HeroSelectSkillButton ignores.
		for (int i = 0; i < attr.skillList.Count; ++i)
		{
			var skill = GameObject.Find("skills_pic_" + (i + 1));
			if (skill != null)
			{
				var skillSelectButton = skill.GetComponent<HeroSelectSkillButton>();
				skillSelectButton.skillAttr = attr.skillList[i] as HeroSkillAttribute;
			}
		}

		var selectButton = GameObject.Find("btn_select");
		if (selectButton != null)
		{
			var hss = selectButton.GetComponent<HeroSelectButton>();
			hss.attr = attr;
		}
	}
}
