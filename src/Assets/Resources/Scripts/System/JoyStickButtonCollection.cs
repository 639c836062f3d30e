/*
 * Keeps the joystick-selectable buttons found on objects and tracks which one is selected. It
 * cycles the selection forward or back with wrap-around and skips inactive buttons. Selection does
 * nothing under gesture control.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JoyStickButtonCollection : MonoBehaviour
{
	public IJoyStickButton Current
	{
		// The setter calls JoyStickUnSelect on the old button before JoyStickSelect on the new
		// one; setting the same button runs both.
		get
		{
			return this.mCurrent;
		}
		set
		{
			if (this.mCurrent != null)
			{
				this.mCurrent.JoyStickUnSelect();
			}
			this.mCurrent = value;
			if (value != null)
			{
				value.JoyStickSelect();
			}
		}
	}

	/// <summary>
	/// Each object adds at most one button, its first MonoBehaviour that implements
	/// IJoyStickButton. Objects without one are skipped. After the rebuild, the first active button
	/// is selected.
	/// </summary>
	public void Reset()
	{
		this.mButtons.Clear();
		for (int i = 0; i < this.objects.Length; i++)
		{
			IJoyStickButton joyStickButton = null;
			MonoBehaviour[] components = this.objects[i].GetComponents<MonoBehaviour>();
			for (int j = 0; j < components.Length; j++)
			{
				joyStickButton = (components[j] as IJoyStickButton);
				if (joyStickButton != null)
				{
					break;
				}
			}
			if (joyStickButton != null)
			{
				this.mButtons.Add(joyStickButton);
			}
		}
		this.SelectNext(true);
	}

	public int Count
	{
		get
		{
			return this.mButtons.Count;
		}
	}

	public void Select(int index)
	{
		if (GameData.GetUIControlType() == UIControlType.GuestureControl)
		{
			return;
		}
		if (index >= this.mButtons.Count || index < 0)
		{
			return;
		}
		if (this.mButtons[index].JoyStickIsActive())
		{
			this.Current = this.mButtons[index];
		}
	}

	/// <summary>
	/// Starts one step from the current index with wrap-around and tries at most Count positions,
	/// never reselecting the current button. With 4 buttons, current 3 and after true, the search
	/// starts at 0. With no current button it starts at 0 or the last, and any index may match. If
	/// no other button is active, Current stays unchanged.
	/// </summary>
	public void SelectNext(bool after = true)
	{
		if (GameData.GetUIControlType() == UIControlType.GuestureControl || this.mButtons.Count == 0)
		{
			return;
		}
		int num;
		int num2;
		if (this.Current == null)
		{
			num = -1;
			num2 = ((!after) ? (this.mButtons.Count - 1) : 0);
		}
		else
		{
			num = this.mButtons.IndexOf(this.Current);
			num2 = ((!after) ? (num - 1) : (num + 1));
			if (after)
			{
				if (num2 >= this.mButtons.Count)
				{
					num2 = 0;
				}
			}
			else if (num2 < 0)
			{
				num2 = this.mButtons.Count - 1;
			}
		}
		for (int i = 0; i < this.mButtons.Count; i++)
		{
			if (num2 != num && this.mButtons[num2].JoyStickIsActive())
			{
				this.Current = this.mButtons[num2];
				break;
			}
			if (after)
			{
				num2++;
				if (num2 >= this.mButtons.Count)
				{
					num2 = 0;
				}
			}
			else
			{
				num2--;
				if (num2 < 0)
				{
					num2 = this.mButtons.Count - 1;
				}
			}
		}
	}

	public GameObject[] objects;

	private IJoyStickButton mCurrent;

	private List<IJoyStickButton> mButtons = new List<IJoyStickButton>();
}
