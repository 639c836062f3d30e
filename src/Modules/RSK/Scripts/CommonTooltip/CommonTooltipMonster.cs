/*
 * A monster info tooltip: the caller sets mMonsterAttr and mIsNew before Show. Begin clears the
 * skill rows and assigns MonsterAttr, whose setter fills the name, avatar, type background and
 * stat labels and clones the hidden skillBase template once per skill entry into the table. The
 * first Update after each Begin resets the scroll view position. End removes the rows and, in the
 * tutorial scene when the static flag is set, advances the tutorial step once.
 */
using UnityEngine;


public class CommonTooltipMonster : CommonTooltipPanelBase
{
    /// <summary>
    /// Read and reset in End, so it advances the tutorial step at most once per setting, and only
    /// in the tutorial scene.
    /// </summary>
    public static bool addTutorialIndexWhenClose = false;
    [HideInInspector]
    public Monster mMonsterAttr;
    [HideInInspector]
    public bool mIsNew;
    /// <summary>
    /// Backing field of MonsterAttr, the monster actually shown.
    /// </summary>
    private Monster monster;
    public GameObject newSprite;
    public GameObject skillBase;
    public UITable table;
    public UIScrollView scrollView;
    public UILabel nameLabel;
    public UISprite avatarSprite;
    public UISprite monsterTypeSprite;
    public UILabel attackLabel;
    public UILabel hpLabel;
    public UILabel armorLabel;
    public UILabel hitLabel;
    public UILabel dodgeLabel;
    public UILabel regisitLabel;

    void Awake()
    {
        // The template is hidden so only its clones appear in the table.
        this.skillBase.gameObject.SetActive(false);
    }

    public Monster MonsterAttr
    {
        get
        {
            return this.monster;
        }
        set
        {
            this.monster = value;
            // Children are removed back to front so removing by index skips none, and destroyed
            // immediately so the later Reposition does not count them.
            for (int c = this.table.transform.childCount - 1; c >= 0; c--)
            {
                NGUITools.DestroyImmediate(this.table.transform.GetChild(c).gameObject);
            }
            if (value != null)
            {
                // The sheep status replaces the name; an elite gets the localized word after the
                // name in Chinese and before it, with a space, otherwise.
                if (value.IsInSheepStatus())
{
    this.nameLabel.text = Localization.Get("cm_sheep");
}
else if (value.monsterLvlType == MonsterLevelType.eElite)
{
    if (GameData.isChinese)
    {
        this.nameLabel.text = value.actorName + Localization.Get("cm_elite");
    }
    else
    {
        this.nameLabel.text = Localization.Get("cm_elite") + " " + value.actorName;
    }
                    
}
else
{
    this.nameLabel.text = value.actorName;
}
                avatarSprite.spriteName = value.AvatarName;
                // The type background is shown only when NeedMonsterTipBg is true, but its sprite
                // name is set either way.
                monsterTypeSprite.gameObject.SetActive(value.NeedMonsterTipBg());
                monsterTypeSprite.spriteName = MonsterBase.GetMonsterBgNameByType(value.monsterLvlType, value.IsDropMagic);
                attackLabel.text = value.GetDamgeVal().ToString();
                hpLabel.text = value.Hp.ToString();
                armorLabel.text = value.CurArmor.ToString();
                // "0%" multiplies by 100 and rounds: a hit rate of 0.85 shows "85%".
                hitLabel.text = string.Format("{0:0%}", value.HitRate);
                dodgeLabel.text = string.Format("{0:0%}", value.DodgeRate);
                regisitLabel.text = string.Format("{0:0%}", value.FinalAttr.extAttr.resistRate);
                var skillDetail = value.GetToolTipDetail();
                for (int i = 0; i < skillDetail.Count; i++)
                {
                    // Each row is named skill_detail_0, skill_detail_1 and so on; parenting keeps
                    // the world transform, so the local scale is set back to one afterwards.
                    var obj = GameObject.Instantiate(this.skillBase) as GameObject;
                    if (obj)
                    {
                        obj.name = "skill_detail_" + i;
                        obj.transform.parent = this.table.transform;
                        obj.transform.localScale = Vector3.one;
                        obj.SetActive(true);
                        var data = skillDetail[i];
                        // The template needs children named skill_name, skill_detail and bg and a
                        // BoxCollider on its root; Find returns null for a missing child and the
                        // following GetComponent call then fails.
                        obj.transform.Find("skill_name").GetComponent<UILabel>().text = data.name;
                        var detailLabel = obj.transform.Find("skill_detail").GetComponent<UILabel>();
                        detailLabel.text = data.detail;
                        // The label and the bg anchors are updated first so the collider is sized
                        // to the new text, with 5 units of padding in height.
                        detailLabel.Update();
                        var bgSprite = obj.transform.Find("bg").GetComponent<UISprite>();
                        bgSprite.UpdateAnchors();
                        NGUITools.UpdateWidgetCollider(obj.GetComponent<BoxCollider>(), bgSprite, false, new Vector2(0,5f));
                    }
                }
                // Lays out the table once, after all rows have been added.
                this.table.Reposition();
            }
        }
    }

    /// <summary>
    /// Makes the scroll reset run on the first Update after Begin rather than inside Begin; Begin
    /// sets it back to false each time.
    /// </summary>
    private bool hasScrollViewRefresh = false;
    void Update()
    {
        if (!hasScrollViewRefresh)
        {
            hasScrollViewRefresh = true;
            scrollView.ResetPosition();
        }
    }

    protected override void Begin()
    {
        base.Begin();
        foreach (Transform item in this.table.transform)
        {
            NGUITools.DestroyImmediate(item.gameObject);
        }
        MonsterAttr = this.mMonsterAttr;
        newSprite.SetActive(mIsNew);
        hasScrollViewRefresh = false;
    }

    protected override void End()
    {
        base.End();
        for (int c = this.table.transform.childCount - 1; c >= 0; c--)
        {
            NGUITools.DestroyImmediate(this.table.transform.GetChild(c).gameObject);
        }
        // Advances the tutorial only when both the scene is the tutorial and the static flag was
        // set, then clears the flag.
        if (GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose)
        {
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
    }

    /// <summary>
    /// Empty so a click on the mask does not close the tooltip.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }
}
