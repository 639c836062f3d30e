/*
 * Shared base for hotbar slot components. It holds the slot's skill and widgets and shows the
 * remaining-round counter. It also greys the button when mana is short and turns mouse clicks into
 * the OnLeftClick or OnRightClick that subclasses implement.
 */
using UnityEngine;

public abstract class SkillUIBase : UIBase
{
	public SkillBase skill;
	public UILabel countLabel;//remaining round label
	public UISprite countSprite;
	public UISprite disableSprite;//disable sprite
	public UIButton imageButton;

	public abstract void OnLeftClick();

	public abstract void OnRightClick();

	//for scroll tips
	public static Actor actionObj = null;

	public void SetCount(int value, int maxRound)
	{
        countLabel.text = value.ToString();
		// A zero count hides both counter widgets. Otherwise sprite alpha grows with the fraction
		// left: value 3 of 6 gives 0.5 + 0.2 × 0.5 = 0.6, and a full count gives 0.7.
		if(value == 0)
        {
			countSprite.gameObject.SetActive(false);
			countLabel.gameObject.SetActive(false);
		}
        else
        {
			countSprite.gameObject.SetActive(true);
			countLabel.gameObject.SetActive(true);
			countSprite.alpha = 0.5f + 0.2f * ((float)value/(float)maxRound);
		}
	}

	//level :disable skillbar
    public static void SetSkillEnable(bool enable)
    {
        UIBase.isEnable = enable;
        if (SkillPanel.mInstance != null)
        {
            SkillPanel.mInstance.SetSkillEnable(enable);
        }
    }

	#region component
    protected void Update()
    {
        Hero hero = Hero.GetCurHero();
        if (skill != null && skill.attr != null && hero != null)
        {
            // The button enables only when MP covers mpCost plus the global skillCostBuff: cost 5
            // with buff 2 needs 7 MP.
            if (hero.Mp >= skill.attr.mpCost + Hero.skillCostBuff)
            {
                imageButton.isEnabled = true;
            }
            else
            {
                imageButton.isEnabled = false;
            }           
		}
	}

    //used for mouse
    protected  void OnClick()
    {
        //backpack
        if (BackpackInit.GetInstance() != null && BackpackInit.GetInstance().isOpen)
        {
            return;
        }
        //still rounding
        if (!Hero.isRoundCompleted || !MonsterBase.isRoundCompleted)
        {
            // Input is dropped while the hero or monster round is unfinished; after that, the
            // mouse button released this frame decides which handler runs.
            return;
        }
        if (Input.GetMouseButtonUp(0))
        {
            OnLeftClick();
        }
        else if (Input.GetMouseButtonUp(1))
        {
            OnRightClick();
        }
    }

    //long press acts as right click
    void OnLongPress()
    {
        OnRightClick();
    }
	#endregion
}
