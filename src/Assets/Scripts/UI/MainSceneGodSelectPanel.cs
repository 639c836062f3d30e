using System.Collections.Generic;

/// <summary>
/// Lists the unlocked gods as buttons and lets the player choose the starting god. RefreshView
/// builds the buttons once from the god map and preselects the saved type; the Select setter keeps
/// highlights and the select button in step.
/// </summary>
public class MainSceneGodSelectPanel : UnityEngine.MonoBehaviour
{
	public MainScene mainScene;

	public UIButton selectBtn;

	public UnityEngine.GameObject godBase;

	public UITable table;

	public List<MainSceneGodSelectButton> buttons = new List<MainSceneGodSelectButton>();

	private MainSceneGodSelectButton mSelectButton;

	public MainSceneGodSelectButton Select
	{
		get
		{
			return mSelectButton;
		}
		set
		{
			// The previous button's highlight is hidden first, so at most one button is
			// highlighted.
			if (mSelectButton != null)
			{
				mSelectButton.selectedSprite.gameObject.SetActive(false);
			}
			mSelectButton = value;
			if (value != null)
			{
				selectBtn.gameObject.SetActive(true);
				value.selectedSprite.gameObject.SetActive(true);
			}
			else
			{
				// With no selection the select button is hidden, so an empty choice cannot be
				// confirmed.
				selectBtn.gameObject.SetActive(false);
			}
		}
	}

	public void RefreshView()
	{
		GodType initialGodType = GameData.GetInitialGodType();
		Select = null;
		// Buttons are created only on the first refresh; later calls reuse them and only restore
		// the selection.
		if (buttons.Count == 0)
		{
			int num = 0;
			foreach (GodAttribute value in GameData.godMap.Values)
			{
				if (value.isUnlock)
				{
					// Clones are made while the template is active, and the template is hidden
					// afterwards so it never shows in the table.
					UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(godBase);
					obj.name = "god_" + num;
					obj.transform.parent = table.transform;
					obj.transform.localScale = UnityEngine.Vector3.one;
					MainSceneGodSelectButton component = obj.GetComponent<MainSceneGodSelectButton>();
					component.Attr = value;
					// If no unlocked god matches the saved type, nothing is selected.
					if (value.type == initialGodType)
					{
						Select = component;
					}
					buttons.Add(component);
					num++;
				}
			}
		}
		else
		{
			for (int i = 0; i < buttons.Count; i++)
			{
				if (buttons[i].Attr.type == initialGodType)
				{
					Select = buttons[i];
					break;
				}
			}
		}
		godBase.SetActive(false);
		table.Reposition();
	}

	public void OnCloseBtnClick()
	{
	}

	public void OnSelectBtnClick()
	{
		if (Select != null)
		{
			GameData.SetInitialGodType(Select.Attr.type);
		}
		OnCloseBtnClick();
	}
}
