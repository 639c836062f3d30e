/*
 * Builds a treasure box tooltip that lists the box's contents in a grid: one slot per equipment
 * entry, then a money entry and a token entry when their counts are positive. Each entry gets a
 * TreasureBoxButtons component that points back at this panel. Begin clears the grid, fills it
 * from mTreasureBoxScript.attr and repositions it, and End clears it again, so mTreasureBoxScript
 * must be assigned before Begin runs. Background mask and escape clicks are ignored. Gamepad B and
 * A call the box's onTreasureBoxBtnClick with 0 and 1 and close the panel.
 */
using UnityEngine;

public class CommonTooltipTreasureBox : CommonTooltipPanelBase
{
	[HideInInspector]
	public TreasureBoxMainGame mTreasureBoxScript;
	public UIGrid gridObj;
	public GameObject equipBase;
	public GameObject moneyBase;
	public GameObject tokenBase;
	public UILabel moneyLabel;
	public UILabel coinLabel;

	protected override void Begin()
	{
		base.Begin();
		// Remove entries left from an earlier showing so they do not pile up in the grid.
		foreach (Transform t in gridObj.transform)
		{
			NGUITools.Destroy(t.gameObject);
		}
		for (int i = 0; i < mTreasureBoxScript.attr.equipList.Count; i++)
		{
			GameObject go = GameObject.Instantiate(equipBase) as GameObject;
			// The clone's "equipSlot" child holds the BackpackItemSlot, and its
			// "mission_equip_num" child shows the item name.
			GameObject itemObj = go.transform.Find("equipSlot").gameObject;
			go.SetActive(true);
			BackpackItemSlot slot = itemObj.GetComponent<BackpackItemSlot>();
			slot.attr = mTreasureBoxScript.attr.equipList[i];
			slot.RefreshSlotByEquipAttr(true, "equipment_grid_bg");
			go.transform.parent = gridObj.transform;
			go.transform.localScale = Vector3.one;
			go.name = "treasure_equip_" + i;
			UILabel label = go.transform.Find("mission_equip_num").GetComponent<UILabel>();
			label.text = slot.attr.name;
			// A processed text shorter than the name means the label cut the name off, so it is
			// redrawn with an ellipsis.
			if (label.text.Length > label.processedText.Length)
			{
				label.SetDisplayTextWithElipsis();
			}
			TreasureBoxButtons box = go.AddComponent<TreasureBoxButtons>();
			// The type values set in this method are 0 for equipment, 1 for money and 2 for
			// tokens.
			box.type = 0;
			box.equipAttr = slot.attr;
			box.alertView = this;
		}
		// A zero or negative coin count adds no money entry.
		if (mTreasureBoxScript.attr.coinNum > 0)
		{
			moneyLabel.text = mTreasureBoxScript.attr.coinNum.ToString();
			GameObject go = GameObject.Instantiate(moneyBase) as GameObject;
			go.transform.parent = gridObj.transform;
			go.transform.localScale = Vector3.one;
			go.SetActive(true);
			TreasureBoxButtons box = go.AddComponent<TreasureBoxButtons>();
			box.type = 1;
			box.alertView = this;
		}
		if (mTreasureBoxScript.attr.tokenCoins > 0)
		{
			coinLabel.text = mTreasureBoxScript.attr.tokenCoins.ToString();
			GameObject go = GameObject.Instantiate(tokenBase) as GameObject;
			go.transform.parent = gridObj.transform;
			go.transform.localScale = Vector3.one;
			go.SetActive(true);
			TreasureBoxButtons box = go.AddComponent<TreasureBoxButtons>();
			box.type = 2;
			box.alertView = this;
		}
		// Hide the equipment template so that only its clones show in the grid.
		equipBase.SetActive(false);
		// Lay out the newly added children.
		gridObj.Reposition();
	}

	protected override void End()
	{
		base.End();
		foreach (Transform t in gridObj.transform)
		{
			NGUITools.Destroy(t.gameObject);
		}
	}

	public override void OnBgMaskClick()
	{
	}

	public override void OnEscapeClick()
	{
	}

    protected override bool DoCommonTooltipStickInput()
    {
        // B is checked before A, so if both are pressed, only B's choice (0) is sent. Returning
        // true reports that the input was used.
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0.0f)
        {
            mTreasureBoxScript.onTreasureBoxBtnClick(0);
            UnShow();
            return true;
        }
        else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0)
        {
            mTreasureBoxScript.onTreasureBoxBtnClick(1);
            UnShow();
            return true;
        }
        return false;
    }
}
