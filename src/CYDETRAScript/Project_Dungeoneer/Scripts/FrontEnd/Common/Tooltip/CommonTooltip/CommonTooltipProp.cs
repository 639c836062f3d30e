/*
 * Item tooltip. Begin fills the name, detail, use count, icon and drop button from attr and the
 * fields set before showing. The drop button hides the prop slot at mIndex and closes the panel.
 * End advances the tutorial one step when the static flag is raised in a tutorial scene.
 */
using UnityEngine;

public class CommonTooltipProp : CommonTooltipPanelBase
{
    public static bool addTutorialIndexWhenClose = false;

    [HideInInspector]
    public PropAttribute attr;
    [HideInInspector]
    public int mIndex;
    [HideInInspector]
    public int propUseCount;
    [HideInInspector]
    public bool needDrop;

    public UILabel nameLabel;
    public UILabel detailLabel;
    public UILabel countLabel;
    public UISprite iconSprite;
    public GameObject dropBtn;

    protected override void Begin()
    {
        base.Begin();
        nameLabel.text = attr.name;
        detailLabel.text = attr.GetDisplayDetailWithCount();
        countLabel.text = propUseCount.ToString();
        iconSprite.spriteName = attr.spriteName;
        // The drop button shows only when the caller asked for it and the prop itself allows
        // dropping.
        dropBtn.SetActive(needDrop && attr.canDrop);
    }

    // 丢弃该栏位的道具
    public void OnDropBtnClick()
    {
        GameObject slot = PropUIManager.GetPropSlotAtIndex(mIndex);
        if (slot != null)
        {
            slot.SetActive(false);
        }
        UnShow();
    }

    protected override void End()
    {
        base.End();
        if (GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose)
        {
            // The flag is cleared before the step is added, so it acts once and later closes do
            // not advance the tutorial again until it is set anew.
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
    }
}
