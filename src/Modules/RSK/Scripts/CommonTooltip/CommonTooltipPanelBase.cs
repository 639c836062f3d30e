/*
 * Base for tooltip panels sharing one static queue: Show appends a panel, only the head of the
 * list is visible, and when the head calls UnShow the next entry gets Begin. currentPanel follows
 * the head. Subclasses override Begin and End and call the base to switch the panel and the shared
 * mask on and off. While enabled, each panel is registered with GameControl for joystick input,
 * where B runs OnEscapeClick unless a subclass overrides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonTooltipPanelBase : RSKPanel, IJoyStickPanel
{
	public static List<CommonTooltipPanelBase> list = new List<CommonTooltipPanelBase>();
	public static CommonTooltipPanelBase currentPanel = null;

	public void Show()
	{
		// When this is the only entry it opens at once; otherwise a newly queued panel is hidden
		// until its turn, while one already in the list is added again and left active.
		var isOld = list.Contains(this);
		list.Add(this);
		if (list.Count == 1)
		{
			currentPanel = this;
			Begin();
		}
		else
		{
			if (!isOld)
			{
				this.gameObject.SetActive(false);
			}
		}
	}

	protected virtual void Begin()
	{
		CommonTooltip.Instance.ShowMask(true);
		gameObject.SetActive(true);
	}

	protected virtual void End()
	{
		gameObject.SetActive(false);
		CommonTooltip.Instance.ShowMask(false);
	}

	public void UnShow()
	{
		// Only the head runs End and promotes the next panel; a panel further back is just removed
		// from the queue without End.
		if (list.IndexOf(this) == 0)
		{
			list.Remove(this);
			this.End();
			if (list.Count > 0)
			{
				currentPanel = list[0];
				list[0].Begin();
			}
			else
			{
				currentPanel = null;
			}
		}
		else
		{
			list.Remove(this);
		}
	}

	public virtual void OnBgMaskClick()
	{
		this.UnShow();
	}

	/// <summary>
	/// Hides the panels through CommonTooltip and empties the queue without calling End on them.
	/// </summary>
	public static void ClearList()
	{
		CommonTooltip.Instance.HiddenPanels();
		list.Clear();
	}

	public virtual void OnEscapeClick()
	{
		this.UnShow();
	}

	#region JoyStick Controler

	protected virtual bool DoCommonTooltipStickInput()
	{
		if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0)
		{
			OnEscapeClick();
			return true;
		}
		return false;
	}

	public void ProcessJoyStickInput()
	{
		DoCommonTooltipStickInput();
	}

	/// <summary>
	/// Registered at tooltip priority only while enabled, so hidden queued panels receive no
	/// joystick input.
	/// </summary>
	public void OnEnable()
	{
		GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eToolTip);

	}

	public void OnDisable()
	{
		GameControl.GetInstance().UnRegistPanel(this);
	}
	#endregion
}
