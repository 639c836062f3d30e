/*
 * Shows the bound skill's name and description in the "skills_name" and "skills_inform" labels
 * when its slot is clicked. An empty slot or an unknown skill type leaves the labels unchanged.
 */
using UnityEngine;

public class HeroSelectSkillButton : MonoBehaviour
{
	public HeroSkillAttribute skillAttr;

	private void OnClick()
	{
		if (skillAttr == null || skillAttr.skillType == SkillType.eUnknow)
		{
			return;
		}
		var go = GameObject.Find("skills_name");
		if (go != null)
		{
			var NameLabel = go.GetComponent<UILabel>();
			NameLabel.text = skillAttr.skillName;
		}
		 
		var go2 = GameObject.Find("skills_inform");
		if (go2 != null)
		{
			var infoLabel = go2.GetComponent<UILabel>();
			infoLabel.text = skillAttr.skillDetail;
		}
	}
}
