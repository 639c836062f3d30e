/*
 * Scrollable grid of carry-over attribute items with a live gold counter. Show reloads the
 * attribute list every time, but items are cloned from itemBase only on the first call; later
 * calls reuse those items and refresh them. RefreshList decides which items are unlocked and
 * animates only the ones newly unlocked since the previous refresh. While enabled, the panel
 * registers for joystick input: B closes it and the left stick's Y axis moves the slider.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonTooltipCarrayOverPanel : RSKPanel, IJoyStickPanel
{
    public GameObject itemBase;
    public UITable table;
    public UIScrollView scroll;
    public UISlider slider;
    public UILabel moneyLabel;
    private List<CarryOverUIItem> mItems = new List<CarryOverUIItem>();
    /// <summary>
    /// The number of leading items that are always unlocked. It is also the budget of incomplete
    /// items allowed among the unlocked ones.
    /// </summary>
    public int maxLockNum = 3;
    public float delayUnlockDuration = 0.5f;
    private List<CarryOverAttribute> mAttributes = new List<CarryOverAttribute>();
    private bool mInited = false;
    private bool mStarted = false;
    /// <summary>
    /// The highest unlocked index from the previous RefreshList. Only items past it get the
    /// animated unlock.
    /// </summary>
    private int mPreUnlockLevel = 0;

    public void Show()
    {
        // The template is hidden so that only its clones appear in the table.
        itemBase.SetActive(false);
        gameObject.SetActive(true);
        mAttributes.Clear();
        mAttributes.AddRange(CarryOverAttribute.GetCarryOverList());
        if (!mInited)
        {
            Init();
            RefreshList();
            mInited = true;
        }
        else
        {
            RefreshList();
        }
    }

    public int GetMaxRow()
    {
        // This is the ceiling of item count divided by columns; for example, 7 items in 3 columns
        // give 2 + 1 = 3 rows.
        int row = mItems.Count / table.columns;
        int mod = mItems.Count % table.columns;
        return row + (mod > 0 ? 1: 0);
    }

    private void Init()
    {
        mItems.Clear();
        for (int i = 0; i < mAttributes.Count; ++i)
        {
            GameObject obj = GameObject.Instantiate(itemBase) as GameObject;
            // The format zero-pads the index to two digits, giving names such as box_00 and
            // box_07.
            obj.name = "box_" + string.Format("{0:D2}", i);
            obj.transform.parent = table.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            CarryOverUIItem item = obj.GetComponent<CarryOverUIItem>();
            item.panel = this;
            item.Attr = mAttributes[i];
            item.index = i;
            mItems.Add(item);
        }
        table.Reposition();
    }

    private void Update()
    {
        // The scroll position is reset once, on the first Update. That first Update also sets
        // mStarted, which enables unlock animations.
        if (!mStarted)
        {
            mStarted = true;
            scroll.ResetPosition();
        }
        moneyLabel.text = GameData.userProperty.goldCoins.ToString();
    }
    /// <summary>
    /// Example with maxLockNum 3: items 0–2 always unlock. If two of them are incomplete, lockNum
    /// drops to 1, so item 3 unlocks too. If item 3 is also incomplete, lockNum reaches 0, and
    /// items 4 onward are only refreshed and get no UnLock call.
    /// </summary>
    public void RefreshList()
    {
        int lockNum = maxLockNum;
        int maxIndex = 0;
        for (int i = 0; i < mItems.Count; ++i)
        {
            mItems[i].RefreshByAttr();
            if (i < maxLockNum)
            {
                mItems[i].UnLock(false);
                maxIndex = i;
                if (!mItems[i].Attr.IsComplete())
                {
                    lockNum--;
                }
                continue;
            }
            // deal with else items;
            if (lockNum > 0)
            {
                maxIndex = i;
                // Before the first Update, or for indexes already reached by an earlier refresh,
                // the item unlocks without animation.
                if (mStarted && maxIndex > mPreUnlockLevel)
                {
                    mItems[i].UnLock(true);
                }
                else
                {
                    mItems[i].UnLock(false);
                }
                if (!mItems[i].Attr.IsComplete())
                {
                    lockNum--;
                }
            }
        }
        mPreUnlockLevel = maxIndex;
    }

    public void OnCloseBtnClick()
    {
        UnShow();
    }
    public void UnShow()
    {
        gameObject.SetActive(false);
    }

    #region JoyStick Control
    /// <summary>
    /// The panel stays registered at tooltip priority only while it is active.
    /// </summary>
    public void OnEnable()
    {
        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eToolTip);
    }

    public void OnDisable()
    {
        GameControl.GetInstance().UnRegistPanel(this);
    }

    #region IJoyStickPanel implementation
    public void ProcessJoyStickInput()
    {
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0)
        {
            OnCloseBtnClick();
            return;
        }

        // Only one input is handled per call, and B comes first. A positive stick Y lowers the
        // slider by 0.1; a negative one raises it.
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickY) > 0)
        {
            slider.value -= 0.1f;
            return;
        }

        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickY) < 0)
        {
            slider.value += 0.1f;
            return;
        }
    }

    #endregion

    #endregion
}
