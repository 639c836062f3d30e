/*
 * One slot in the prop shop row. It shows its PropAttribute's sprite or a none sprite, and a click
 * on a filled slot makes it the prop shop panel's selection.
 */
using UnityEngine;


public class BackpackSalePropSlot : MonoBehaviour
{
	public UISprite goods;
	public UISprite selected;

	[HideInInspector]
	public PropAttribute propAttr;
	[HideInInspector]
	public bool buyed = false;

	/// <summary>
	/// The highlight follows the panel's current selection, so a slot that starts after being
	/// selected still shows it.
	/// </summary>
	private void Start()
	{
        FitByAttr();
		selected.gameObject.SetActive(false);

        BackpackPropShopPanel panel = RSKPanel.GetPanel<BackpackPropShopPanel>(BackpackInit.propShopPanel);
        if (panel.SelectSale == this)
        {
            selected.gameObject.SetActive(true);
        }
        else
        {
            selected.gameObject.SetActive(false);
        }
	}

    public void FitByAttr()
    {
        // A null prop or one of type eUnknow counts as empty, and emptying also hides the
        // highlight.
        if (propAttr != null && propAttr.type != PropType.eUnknow)
		{
			goods.spriteName = propAttr.spriteName;
		}
		else
		{
            goods.spriteName = "none";
			selected.gameObject.SetActive(false);
		}
    }

	void OnClick()
	{
		if (propAttr != null && propAttr.type != PropType.eUnknow)
		{
			BackpackPropShopPanel panel = RSKPanel.GetPanel<BackpackPropShopPanel>(BackpackInit.propShopPanel);
			panel.SelectSale = this;
		}
	}
}
