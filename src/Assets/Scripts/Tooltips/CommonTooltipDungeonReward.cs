/*
 * Reward-choice tooltip. Begin shows only the buttons whose type matches an entry in attributes,
 * and the Select property keeps at most one button selected. Confirm applies the selected reward,
 * or simply hides the panel when nothing is selected. Background-mask and escape clicks are
 * overridden to do nothing. With a joystick, A confirms and the left stick's X axis steps the
 * selection through collection.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonTooltipDungeonReward : CommonTooltipPanelBase
{
    [HideInInspector]
    public List<BonusAttribute> attributes;
    private DungeonRewardButton mSelect;
    public UIGrid grid;
    public UIButton confirmButton;

    public List<DungeonRewardButton> buttons = new List<DungeonRewardButton>();
    public JoyStickButtonCollection collection;

    public DungeonRewardButton Select
    {
        get
        {
            return mSelect;
        }
        // The previous button is unselected before the new one is selected. Confirm is enabled
        // only while a button is selected, and assigning the current button again unselects it and
        // then reselects it.
        set
        {
            if (mSelect != null)
            {
                mSelect.UnSelect();
            }
            mSelect = value;
            if (value != null)
            {
                value.Select();
            }
            confirmButton.isEnabled = value != null;
        }
    }

    private void Start()
    {
        if (GameData.GetUIControlType() == UIControlType.eJoyStick)
        {
            collection.Reset();
        }
    }
    protected override void Begin()
    {
        base.Begin();
        // With mouse control the panel opens with nothing selected; otherwise the first button in
        // the collection is selected.
        if (GameData.GetUIControlType() == UIControlType.eMouse)
        {
            Select = null;
        }
        else
        {
            collection.Select(0);
        }
        // Each button takes the first attribute of its type, because of the break. Buttons with no
        // match stay inactive before the grid is repositioned.
        for(int i=0; i<buttons.Count; ++i)
        {
            buttons[i].gameObject.SetActive(false);
            for(int j=0; j<attributes.Count; ++j)
            {
                if(attributes[j].type == buttons[i].type)
                {
                    buttons[i].gameObject.SetActive(true);
                    buttons[i].Attr = attributes[j];
                    break;                    
                }
            }
        }
        grid.Reposition();
    }

    /// <summary>
    /// Left empty, so clicking the mask does not close the panel.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }

    public override void OnEscapeClick()
    {
    }

    #region common tooltip controller input
    public void OnConfirmBtnClick()
    {
        if (Select == null)
        {
            UnShow();
        }
        else
        {
            Select.DoRewardByType();
            UnShow();
        }
    }
    /// <summary>
    /// Returns true when this input was consumed.
    /// </summary>
    protected override bool DoCommonTooltipStickInput()
    {
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0)
        {
            OnConfirmBtnClick();
            return true;
        }

        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX) > 0)
        {
            collection.SelectNext();
            return true;
        }

        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX) < 0)
        {
            collection.SelectNext(false);
            return true;
        }
        return false;
    }
    #endregion
}
