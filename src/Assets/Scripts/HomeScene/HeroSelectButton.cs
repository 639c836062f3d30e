/*
 * Back and select buttons of the hero selection screen; both load the main level. Select first
 * makes the bound hero active, unless no hero is bound or its id is 0.
 */
using UnityEngine;

public class HeroSelectButton : CommonClickButton
{
	public HeroAttrClone attr;
			
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnBackClick()
	{
		Debug.Log("dddd");
		CommonTooltip.Instance.ShowLoading(GameData.GetMainLevelName(), true, true, null);
	}

	public void OnSelectClick()
	{
		if (attr != null && attr.id != 0)
		{
            HeroDatabase.SetActiveHero(GameData.jalravikId, attr.id);
		}
		CommonTooltip.Instance.ShowLoading(GameData.GetMainLevelName(), true, true, null);
	}
}
