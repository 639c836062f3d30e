/*
 * Clicking the directional skill mask clears both the selected prop and the selected skill.
 */
using UnityEngine;

public class DirectionalSkillLayerMask : MonoBehaviour
{
	private void OnClick()
	{
		PropUI.ClearSelectProp();
		SkillUI.ClearSelectSkill();
	}
}
