/*
 * Lets the player spend attribute points one at a time. Choosing an attribute through Select
 * previews its current total against total + 1 and the effect of one point; the done button or the
 * joystick A button then calls OnAddClick. OnAddClick raises the base attribute by one, spends a
 * point, recomputes the hero and closes the panel once no points remain. With a mouse the panel
 * opens with nothing selected; with a joystick the first entry is selected and the stick's X axis
 * moves the selection.
 */
using UnityEngine;

public class PointModifyInit : CommonTooltipPanelBase 
{
    public UILabel defaultLabel;
    public UIButton doneButton;
	public UILabel selectAttrLabel;//当前选中属性label
    public UILabel selectAttrDetailLabel;//当前选中属性详情信息label
    public JoyStickButtonCollection collection;
    
    //选中的属性
    private ActorAttrManager selectAttr;
    /// <summary>
    /// Setting a selection moves the highlight sprite from the old entry to the new one and
    /// rewrites both labels. Setting null clears the labels, hides the done button and shows the
    /// default hint.
    /// </summary>
    public ActorAttrManager Select 
    {
        get { return selectAttr; }
        set 
        {
            if (selectAttr != null) 
            {
                selectAttr.selectSprite.gameObject.SetActive(false);
            }
            selectAttr = value;
            Hero hero = Hero.GetCurHero();
            if (selectAttr != null) 
            {
                selectAttr.selectSprite.gameObject.SetActive(true);
                // The preview uses the totals from GetTotalAttrVal, while OnAddClick raises
                // baseAttr; for example, a total strength of 10 is shown as 10 becoming 11.
                EquipAttribute attr = hero.GetTotalAttrVal(AttrOperateAction.eGetAll);
                switch (selectAttr.attrType)
                {
                    case AttrType.eStrength:
                        this.selectAttrLabel.text = string.Format(Localization.Get("at_improve_strength"), 
                            attr.strength, attr.strength + 1);
                        //强壮
                        this.selectAttrDetailLabel.text = string.Format(Localization.Get("av_strength_effect"),
                            hero.CalculateDeltaEquipBonusByStrength(1));
                        break;
                    case AttrType.eDex:
                        this.selectAttrLabel.text = string.Format(Localization.Get("at_improve_dex"), 
                            attr.dex, attr.dex + 1);
                        //灵巧
                        this.selectAttrDetailLabel.text = string.Format(Localization.Get("av_dex_effect"),
                            hero.CalculateDeltaEquipBonusByDex(1),
                            hero.CalculateDeltaHitRate(1),
                            hero.CalculateDeltaDodgeRate(1));
                        break;
                    case AttrType.eIntelligence:
                        this.selectAttrLabel.text = string.Format(Localization.Get("at_improve_intelligence"), 
                            attr.intelligence, attr.intelligence + 1);
                        //智力
                        this.selectAttrDetailLabel.text = string.Format(Localization.Get("av_intelligence_effect"),
                            hero.CalculateDeltaEquipBonusByIntel(1),
                            hero.CalculateDeltaResistRate(1));
                        break;
                    case AttrType.eStamina:
                        this.selectAttrLabel.text = string.Format(Localization.Get("at_improve_stamina"), 
                            attr.stamina, attr.stamina + 1);
                        //耐力
                        this.selectAttrDetailLabel.text = Localization.Get("av_stamina_effect");
                        break;
                    default:
                        break;
                }
                
                doneButton.gameObject.SetActive(true);
                defaultLabel.gameObject.SetActive(false);
            }
            else
            {
                selectAttrLabel.text = string.Empty;
                selectAttrDetailLabel.text = string.Empty;
                doneButton.gameObject.SetActive(false);
                defaultLabel.gameObject.SetActive(true);
            }
        }
    }

    private void Start()
    {
        // The joystick selection collection is reset only under joystick control.
        if (GameData.GetUIControlType() == UIControlType.eJoyStick)
        {
            collection.Reset();
        }    
    }

    protected override void Begin()
    {
        base.Begin();
        // Mouse users start with no selection, so the done button stays hidden until they pick
        // one.
        if (UIControlType.eMouse == GameData.GetUIControlType())
        {
            Select = null;
        }
        else if(GameData.GetUIControlType() == UIControlType.eJoyStick && collection.Count > 0)
        {
            collection.Select(0);
        }
    }

    /// <summary>
    /// Overridden as a no-op, replacing whatever the base panel does on a background click.
    /// </summary>
    public override void OnBgMaskClick() 
    {

    }

    /// <summary>
    /// Also a no-op, so escape gets no handling from this panel.
    /// </summary>
    public override void OnEscapeClick() 
    {
    }

    /// <summary>
    /// A is checked first; a positive stick X moves to the next entry and a negative one to the
    /// previous. Returning true marks the input as handled.
    /// </summary>
    protected override bool DoCommonTooltipStickInput()
    {
        //enter键
        if(GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0f)
        {
            OnAddClick();
            return true;       
        }
        else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX) > 0f)
        {
            collection.SelectNext(true);
            return true;
        }
        else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX) < 0f)
        {
            collection.SelectNext(false);
            return true;
        }
        return false;
    }

    //攻击选择点
    public void OnAddClick() 
    {
        if(Select == null)
        {
            // Without a selection, only an error sound plays and no point is spent.
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
        
        //快速点击会出现负数。。
        Hero curHero = Hero.GetCurHero();

        // Guards against spending when points already ran out, for example from repeated fast
        // clicks; the panel closes instead.
        if (curHero.attrPoints <= 0) 
        {
            CommonTooltip.Instance.ShowPointModify(false);
            return;
        }

        //从状态栏中更新相应属性
        //if we change the dex attr we must update the hit rate first
        curHero.PopDexAttr();
        // Both calls run whichever attribute was chosen.
        curHero.PopIntelAttr();
        
        switch (Select.attrType) 
        {
            case AttrType.eStamina:
                curHero.baseAttr.stamina += 1;
                curHero.attrPoints--;
                //这里要手动更新血条了
                BloodItem.SetBaseVal(curHero.GetStamina2Hp());
                break;
            case AttrType.eDex:
                curHero.baseAttr.dex += 1;
                curHero.attrPoints--;
                break;
            case AttrType.eIntelligence:
                curHero.baseAttr.intelligence += 1;
                curHero.attrPoints--;
                break;
            case AttrType.eStrength:
                curHero.baseAttr.strength += 1;
                curHero.attrPoints--;
                break;
            // An unknown or other type spends no point, but InitAttr below still runs.
            case AttrType.eUnknow:
                break;
            default:
                break;
        }
        // Recomputes the hero's attributes after the base value changed.
        curHero.InitAttr(false, false, true);

        // Closes the panel as soon as the last point is spent; for example, 1 point left becomes 0
        // and the panel hides.
        if (curHero.attrPoints <= 0) 
        {
            CommonTooltip.Instance.ShowPointModify(false);
        }
    }
}
