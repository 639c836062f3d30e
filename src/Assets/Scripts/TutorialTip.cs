/*
 * Runs a tutorial built from the TutorialStep children of stepObj. Init gathers the steps, sorts
 * them by name, hides them all and shows the first; the TutorialStepIndex setter switches which
 * step is visible. The click handlers play out the player's clicks or long presses on the first
 * skill, first prop slot, a mask grid cell or the tutorial monster. They set
 * addTutorialIndexWhenClose flags so that closing the tooltip can advance the tutorial, and hide
 * the panel meanwhile. While enabled, it registers as a scene-priority joystick panel where A
 * advances a step or, on the last step, ends the tutorial.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TutorialTip : MonoBehaviour, IJoyStickPanel
{
    /// <summary>
    /// Every Awake overwrites this, so the most recently awakened TutorialTip is the one returned.
    /// </summary>
    private static TutorialTip mInstance;
    //--------------------------------------------
    // texture
    //--------------------------------------------
    public GameObject stepObj;
    public UIButton nextBtn;
    public UILabel detailLabel;
    public UISprite detailLabelBg;
    public GameObject detailObj;
    public UIPanel panel;
    public TutorialMonster firstMonster;
    //--------------------------------------------
    // data
    //--------------------------------------------
    private List<TutorialStep> mSteps = new List<TutorialStep>();
    /// <summary>
    /// When set, the next Next click hides the panel instead of advancing, then clears itself.
    /// </summary>
    private bool mNextBtnClose;
    #region tools

    public List<TutorialStep> GetSteps()
    {
        return mSteps;
    }

    private int mTutorialIndex;
    public int TutorialStepIndex
    {
        get { return mTutorialIndex; }
        set
        {
            // Out-of-range values are ignored. With 5 steps at index 4, incrementing to 5 does
            // nothing, and setting the current index does not re-show it.
            if (value >= 0 && value < mSteps.Count)
            {
                if (mTutorialIndex != value)
                {
                    // The old step is hidden before the new one is shown, and the panel is
                    // reopened in case a handler hid it.
                    mSteps[mTutorialIndex].UnShow();
                    mTutorialIndex = value;
                    mSteps[value].Show();
                    ShowPanel(true);
                }

            }
        }
    }

    public void OnNextBtnClick()
    {
        if (mNextBtnClose == true)
        {
            mNextBtnClose = false;
            ShowPanel(false);
        }
        else 
        {
            TutorialStepIndex++;
        }
    }

    public static TutorialTip GetInstance()
    {
        return mInstance;
    }

    void Awake()
    {
        mInstance = this;
    }

    public void Init()
    {
        // At least one step must be found, or indexing the first step throws.
        LoadSteps();

        for (int i = 0; i < mSteps.Count; ++i)
        {
            mSteps[i].gameObject.SetActive(false);
        }

        // The index is set directly, bypassing the setter, so no previous step is hidden and the
        // panel visibility is left as is.
        mTutorialIndex = 0;
        mSteps[mTutorialIndex].Show();
    }

    void LoadSteps()
    {
        mSteps.Clear();

        // Only direct children are scanned, and children without a TutorialStep are skipped.
        foreach (Transform t in stepObj.transform)
        {
            TutorialStep step = t.GetComponent<TutorialStep>();
            if (step != null)
            {
                mSteps.Add(step);
                step.tip = this;
            }
        }

        // Names are compared as strings, so "Step10" sorts before "Step2"; step objects need names
        // that sort in play order.
        mSteps.Sort(SortByName);
    }

    public static int SortByName(TutorialStep a, TutorialStep b)
    {
        return string.Compare(a.gameObject.name, b.gameObject.name);
    }

    public void ShowDetail(bool show, string detailText)
    {
        // The text is always replaced; only the background's visibility follows show.
        detailLabel.text = detailText;
        detailLabelBg.gameObject.SetActive(show);
    }

    public void ShowNextBtn(bool show)
    {
        nextBtn.gameObject.SetActive(show);
    }

    public void ShowPanel(bool show)
    {
        panel.gameObject.SetActive(show);
    }

    #endregion

    #region dirty work

    public void OnTutorialOverBtnClick()
    {
        // 从关卡进来
        if (GameData.hasTutorialForceShowed == true)
        {
            Loading.GotoMainScene(() =>
            {

                BackpackInit.Instance.Close();
                Loading.QuitAll();
            });
        }
        else // 来这里说明是剧情完毕才进来教学关的
        {
            DiabloScene.GotoLevel(1, () =>
            {
                Hero.ForceQuit();
                DiabloScene.isFirstEnterScene = true;
                DataFactory.ClearHeroAllInfo();
                Hero.InitHero();

                GameData.hasTutorialForceShowed = true;
                GameData.curSceneType = SceneType.eMain;
            }
            );
        }
    }

    public void OnSkillRightClick()
    {
        if (Input.GetMouseButtonUp(1))
        {
            CommonTooltipSkill.addTutorialIndexWhenClose = true;
            // A skill must exist at index 0 for this to work.
            SkillUI ui = SkillUI.GetSkillAtIndex(0);
            ui.OnRightClick();
            ShowPanel(false);
        }
    }

    public void OnSkillLongPress()
    {
        CommonTooltipSkill.addTutorialIndexWhenClose = true;
        SkillUI ui = SkillUI.GetSkillAtIndex(0);
        ui.OnRightClick();
        ShowPanel(false);
    }

    // 道具界面的第一个槽子
    public void OnPropRightClick()
    {
        if (Input.GetMouseButtonUp(1))
        {
            CommonTooltipProp.addTutorialIndexWhenClose = true;
            GameObject obj = PropUIManager.GetPropSlotAtIndex(0);
            PropUI ui = obj.GetComponent<PropUI>();
            ui.OnRightClick();
            ShowPanel(false);
        }
    }

    public void OnPropLongPress()
    {
        CommonTooltipProp.addTutorialIndexWhenClose = true;
        GameObject obj = PropUIManager.GetPropSlotAtIndex(0);
        PropUI ui = obj.GetComponent<PropUI>();
        ui.OnRightClick();
        ShowPanel(false);
    }

    // 第一个mask
    public void OnFirstMaskClick()
    {
        // Clicks the grid cell at (1, 4), then acts like the Next button, so a pending
        // SetNextBtnClose hides the panel instead of advancing.
        MaskGrid grid = MaskGrid.GetMaskGrid(1, 4);
        grid.OnLeftClick();
        OnNextBtnClick();
    }

    public void OnMonsterRightClick()
    {
        if (Input.GetMouseButtonUp(1))
        {
            CommonTooltipMonster.addTutorialIndexWhenClose = true;
            firstMonster.OnRightClick();
            ShowPanel(false);
        }
    }

    public void OnMonsterLongPress()
    {
        CommonTooltipMonster.addTutorialIndexWhenClose = true;
        firstMonster.OnRightClick();
        ShowPanel(false);
    }

    public void OnMonsterLeftClick()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // This sets the monster's own flag and, unlike the right-click handlers, leaves the
            // panel visible.
            firstMonster.addTutorialIndexWhenClose = true;
            firstMonster.OnLeftClick();
        }
    }

    public void OnSkillLeftClick()
    {
        if (Input.GetMouseButtonUp(0))
        {
            SkillUI ui = SkillUI.GetSkillAtIndex(0);
            ui.OnLeftClick();
            ShowPanel(false);
        }
    }

    public void OnPropLeftClick()
    {
        if (Input.GetMouseButtonUp(0))
        {
            GameObject obj = PropUIManager.GetPropSlotAtIndex(0);
            PropUI ui = obj.GetComponent<PropUI>();
            ui.OnLeftClick();
            ShowPanel(false);
        }
    }

    public void SetNextBtnClose()
    {
        mNextBtnClose = true;
    }
    #endregion 

    public void ProcessJoyStickInput()
    {
        // A键
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0.0f)
        {
            // On the last step, or beyond it, A ends the tutorial instead of advancing.
            if(TutorialStepIndex >= mSteps.Count - 1)
            {
                OnTutorialOverBtnClick();
            }
            else
            {
                TutorialStepIndex++;
            }
        }

    }
    public void OnEnable()
    {
        // GameControl must already exist when this object is enabled, or GetInstance returns null
        // and this throws.
        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eScene);
    }

    public void OnDisable()
    {
        GameControl.GetInstance().UnRegistPanel(this);
    }
}
