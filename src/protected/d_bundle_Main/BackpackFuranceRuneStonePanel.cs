/*
 * Fuses the rune stones placed in the furnace slots into one stone of the next main type. All
 * placed stones must share a main type: copper costs 100 coins and gives silver, silver costs 200
 * and gives gold, and gold cannot be fused. The furnace button is enabled only while every slot
 * holds a stone, and the slots call CheckFuranceBtnEnable whenever their content changes. After a
 * fusion the inputs are deleted through RuneStoneManager, the new stone is added with a random sub
 * type, and the furnace button is swapped for the result button.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackpackFuranceRuneStonePanel : RSKPanel, IJoyStickPanel
{
    public BackpackInit backpack;
    public UIButton furanceBtn;
    public GameObject resultBtn;
    public UISprite resultRunestoneBg;
    public UISprite resultRunestoneSprite;
    public RuneStoneInBackpack[] backpackStones;
    public List<BackpackFuranceRuneStoneSlot> runeStones = new List<BackpackFuranceRuneStoneSlot>();
    public void Init()
    {
        gameObject.SetActive(true);
        furanceBtn.gameObject.SetActive(true);
        resultBtn.SetActive(false);
        // Assigning through the RuneSlot property redraws each slot and rechecks the furnace
        // button.
        for (int i = 0; i < runeStones.Count; i++)
        {
            runeStones[i].RuneSlot = null;
        }
        for (int i = 0; i < backpackStones.Length; i++)
        {
            backpackStones[i].FitByType();
        }
    }
    public void OnExitBtnClick()
    {
        BackpackInit.Instance.Close(true);
    }
    public void RefreshDisplayByAttr()
    {
        for (int i = 0; i < backpackStones.Length; i++)
        {
            backpackStones[i].RefreshDisplayNumByAttr();
        }
    }
    public void CheckFuranceBtnEnable()
    {
        bool result = true;
        // A single empty slot disables the button. With no slots at all, the button stays enabled.
        for (int i = 0; i < runeStones.Count; i++)
        {
            RuneStoneInBackpack stone = runeStones[i].RuneSlot;
            if (stone == null)
            {
                result = false;
                break;
            }
        }
        furanceBtn.isEnabled = result;
    }
    public void OnFuranceNewRuneButtonClick()
    {
        bool isSame = true;
        SceneStarType mainType = SceneStarType.eUnknow;
        for (int i = 0; i < runeStones.Count; i++)
        {
            RuneStoneInBackpack stone = runeStones[i].RuneSlot;
            // Each stone is compared with the one before it, and slot 0 is compared with itself.
            // Equal neighbours throughout mean all main types match, and mainType then holds the
            // shared type. For example, copper, copper, silver sets isSame to false at the third
            // slot.
            int j = i - 1;
            if (j < 0)
            {
                j = 0;
            }
            RuneStoneInBackpack stone2 = runeStones[j].RuneSlot;
            if (stone == null)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                return;
            }
            if (stone.runeAttr.mainType != stone2.runeAttr.mainType)
            {
                isSame = false;
            }
            else
            {
                mainType = stone.runeAttr.mainType;
            }
        }
        if (!isSame)
        {
            CommonTooltip.Instance.ShowToast(Localization.Get("at_must_same_lvl_rune"), 3f);
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
        if (mainType == SceneStarType.eGold)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
        else if (mainType == SceneStarType.eCopper)
        {
            // A false result from PickUpCoin with a negative amount is treated as not enough
            // money, and no stone is deleted.
            if (!Hero.curHero.PickUpCoin(-100, true))
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"), 3f);
                return;
            }
        }
        else if (mainType == SceneStarType.eSilver)
        {
            if (!Hero.curHero.PickUpCoin(-200, true))
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"), 3f);
                return;
            }
        }
        //for safe, this should do after payment
        for (int i = 0; i < runeStones.Count; i++)
        {
            BackpackFuranceRuneStoneSlot runeStone = runeStones[i];
            RuneStoneManager.DeleteRuneStoneByNum(runeStone.RuneSlot.runeAttr.mainType, runeStone.RuneSlot.runeAttr.subType, 1);
            runeStone.RuneSlot = null;
        }
        SceneStarType newMainType = SceneStarType.eUnknow;
        if (mainType == SceneStarType.eCopper)
        {
            newMainType = SceneStarType.eSilver;
        }
        else if (mainType == SceneStarType.eSilver)
        {
            newMainType = SceneStarType.eGold;
        }
        // Integer Random.Range excludes 4, so the sub type value is 1, 2 or 3.
        int temp = Random.Range(1, 4);
        SceneStarSubType newSubType = (SceneStarSubType)temp;
        RuneStoneManager.PickUpRuneStone(newMainType, newSubType, 1);
        Singleton2Mono<AudioManager>.GetInstance().PlayFuranceSucceed();
        furanceBtn.gameObject.SetActive(false);
        resultBtn.SetActive(true);
        resultRunestoneSprite.spriteName = RuneStoneMono.GetRuneStoneSpriteName(newMainType, newSubType);
        // Redraws the backpack stone counts after the deletion and the pick-up.
        RefreshDisplayByAttr();
        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH71);
    }

    public void OnEnable()
    {
        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eBackpack);
    }

    public void OnDisable()
    {
        GameControl.GetInstance().UnRegistPanel(this);
    }

    public void ProcessJoyStickInput()
    {
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0.0f)
        {
            BackpackInit.Instance.Close(true);
            return;
        }
    }
}
