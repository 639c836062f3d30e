/*
 * Skill tooltip. The fields set before showing fill the name, detail and icon, and show the new
 * marker when mIsNew is set. On close in a tutorial scene, a raised static flag is cleared and
 * advances the tutorial one step.
 */
using UnityEngine;

public class CommonTooltipSkill : CommonTooltipPanelBase
{
    public static bool addTutorialIndexWhenClose = false;

    [HideInInspector]
    public string mSkillName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public string mIconName;
    [HideInInspector]
    public bool mIsNew;
    [HideInInspector]
    public int mSlotIndex;

    public UILabel nameLabel;
    public UILabel detailLabel;
    public UISprite iconSprite;
    public GameObject isNewObj;

    protected override void Begin()
    {
        base.Begin();
        nameLabel.text = mSkillName;
        detailLabel.text = mDetail;
        iconSprite.spriteName = mIconName;
        isNewObj.SetActive(mIsNew);
    }

    protected override void End()
    {
        base.End();
        if (GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose)
        {
            // Clearing the flag first makes it one-shot, so a second close does not move the
            // tutorial again.
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
    }
}
