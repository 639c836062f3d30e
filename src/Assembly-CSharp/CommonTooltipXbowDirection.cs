/*
 * Direction picker for a ballista. Begin moves the panel onto xBow and shows arrows only toward
 * directions that stay inside the grid. A click sets the ballista's direction and hides the panel
 * through CommonTooltip. Gamepad input goes to the base handler first; after that, the left stick
 * moves through the JoyStickButtonCollection and A clicks the current button. xBow must be set
 * before Begin.
 */
using UnityEngine;

public class CommonTooltipXbowDirection : CommonTooltipPanelBase
{
	public JoyStickButtonCollection collection;
	[HideInInspector]
	public BallistaAuxiliary xBow;
	public GameObject topArrow;
	public GameObject bottomArrow;
	public GameObject leftArrow;
	public GameObject rightArrow;
	

	private void Start()
	{
		// Start from a fresh selection state in the button collection.
		collection.Reset();
	}

	protected override void Begin()
	{
		base.Begin();
		// Sharing the ballista's local position places the panel over it.
		transform.localPosition = xBow.transform.localPosition;
		Debug.Log("xbox:" + xBow.MatrixPos.x + "," + xBow.MatrixPos.y);
		topArrow.gameObject.SetActive(false);
		bottomArrow.gameObject.SetActive(false);
		leftArrow.gameObject.SetActive(false);
		rightArrow.gameObject.SetActive(false);
		// MatrixPos.y is compared against the column count. Column 0 shows only the right arrow
		// and the last column shows only the left arrow; for example, with 8 columns, y = 7 shows
		// left only.
		if (xBow.MatrixPos.y == 0)
		{
			rightArrow.SetActive(true);
		}
		else if (xBow.MatrixPos.y == GameMacro.gridCols - 1)
		{
			leftArrow.SetActive(true);
		}
		else
		{
			rightArrow.SetActive(true);
			leftArrow.SetActive(true);
		}
		// MatrixPos.x is compared against the row count. Row 0 shows only the bottom arrow and the
		// last row shows only the top arrow.
		if (xBow.MatrixPos.x == 0)
		{
			bottomArrow.SetActive(true);
		}
		else if (xBow.MatrixPos.x == GameMacro.gridRows - 1)
		{
			topArrow.SetActive(true);
		}
		else
		{
			bottomArrow.SetActive(true);
			topArrow.SetActive(true);
		}
	}

	public void OnTopClick()
	{
		xBow.SetDirection(ToolTipAlignType.eTop);
		// Every direction click closes the picker the same way, by calling
		// ShowXbowDirection(false, null).
		CommonTooltip.Instance.ShowXbowDirection(false, null);
	}

	public void OnBottomClick()
	{
		xBow.SetDirection(ToolTipAlignType.eBottom);
		CommonTooltip.Instance.ShowXbowDirection(false, null);
	}

	public void OnLeftClick()
	{
		xBow.SetDirection(ToolTipAlignType.eLeft);
		CommonTooltip.Instance.ShowXbowDirection(false, null);
	}

	public void OnRightClick()
	{
		xBow.SetDirection(ToolTipAlignType.eRight);
		CommonTooltip.Instance.ShowXbowDirection(false, null);
	}

	public void OnCancelClick()
	{
		CommonTooltip.Instance.ShowXbowDirection(false, null);
	}

    protected override bool DoCommonTooltipStickInput()
    {
        // The stick and A are read only when the base handler did not act.
        if (!base.DoCommonTooltipStickInput())
        {
            float horizontal = GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX);
            // The sign of the stick value picks the SelectNext argument: positive passes true and
            // negative passes false.
            if (horizontal > 0)
            {
                collection.SelectNext(true);
                return true;
            }
            else if (horizontal < 0)
            {
                collection.SelectNext(false);
                return true;
            }
            else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0)
            {
                collection.Current.JoyStickClick();
                return true;
            }
            return false;
        }
        return false;
    }
}
