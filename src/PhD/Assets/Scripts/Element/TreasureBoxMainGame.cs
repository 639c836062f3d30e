/*
 * Treasure cell of two kinds. A coin-only box (no equipment, coins above 0, no token coins) shows
 * a money animation and pays out on click. Any other box plays an opening animation and shows its
 * contents tooltip 0.25 s later. onTreasureBoxBtnClick takes a button index; index 1 tries to pick
 * everything up through the hero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreasureBoxMainGame : GridBase 
{
    public UISprite boxSprite;

    protected GameObject treasureBox;
    public GameObject moneyAnimate;

    public TreasureBoxAttr attr = new TreasureBoxAttr();    

    /// <summary>
    /// Static, so while one box waits to show its tooltip, clicks on every box are ignored.
    /// </summary>
    public static bool isOpeningBox = false;

    public static string GetTreasureObjName(int row, int col)
    {
        return "treasure_box_" + row + col;
    }

    protected override void Start()
    {
        // Uses the same coin-only test as OnLeftClick; an advanced box that is coin-only still
        // gets the money look.
        if (attr.equipList.Count == 0 && attr.coinNum > 0 && attr.tokenCoins == 0)
        {
            boxSprite.spriteName = "money_icon_shadow";
            boxSprite.gameObject.SetActive(false);
            moneyAnimate.SetActive(true);
        }
        else if (attr.isAdvanceBox)
        {
            boxSprite.spriteName = "box_gold";
        }
        boxSprite.MakePixelPerfect();
    }

    public override void OnLeftClick()
    {
        if(isOpeningBox)
        {
            return;
        }
        if (attr.equipList.Count == 0 && attr.coinNum > 0 && attr.tokenCoins == 0)
        {
            SkillFxManager.ShowMoneyFly(transform.localPosition, attr.coinNum, true);
            NGUITools.Destroy(gameObject);
            EventManager.CheckEventTriggerByType(QuestEventType.eOnTheRoadToRich);           
            // The index check keeps the position from being added twice.
            if (GameData.usableGridList.IndexOf(MatrixPos) == -1)
            {
                GameData.usableGridList.Add(MatrixPos);
            }
        }
        else
        {
            GameObject spriteAni;
            if (attr.isAdvanceBox)
            {
                spriteAni = Resources.Load(GameData.GetSpriteSheetAnimationPrefabPath("gold_box_ani")) as GameObject;
            }
            else
            {
                spriteAni = Resources.Load(GameData.GetSpriteSheetAnimationPrefabPath("box_ani")) as GameObject;
            }
            // The opening animation is a separate object at the same place; treasureBox keeps it
            // so onTreasureBoxBtnClick can remove it.
            GameObject obj = Instantiate(spriteAni) as GameObject;
            obj.transform.parent = transform.parent;
            obj.transform.localPosition = transform.localPosition;
            obj.transform.localScale = transform.localScale;
            // Named with the same "treasure_box_" + x + y scheme as GetTreasureObjName.
            obj.name = "treasure_box_" + (int)MatrixPos.x + (int)MatrixPos.y;
            treasureBox = obj;
            GameObject fxObj = SkillFxManager.ShowOpenBoxFx(transform.localPosition);
            StartCoroutine(ShowBoxContent(fxObj));            
        }        
    }

    public override void OnRightClick()
    {
        
    }

    IEnumerator ShowBoxContent(GameObject fxObj)
    {
        isOpeningBox = true;
        yield return new WaitForSeconds(0.25f);
        CommonTooltip.Instance.ShowTreasureBox(true, this);
        isOpeningBox = false;
    }

    public void onTreasureBoxBtnClick(int index)
    {
        if (index == 1)
        {
            Debug.Log("捡起全部");
            Hero  curHero = Hero.GetCurHero();
            if (curHero.PickUpTreasureBox(attr))
            {
                NGUITools.Destroy(gameObject);
           
                // In a boss battle the animation object is also deactivated right away.
                if (GameData.isBossBattle)
                {
                    treasureBox.SetActive(false);
                }
            }
        }
        // Runs for any index: the animation object is destroyed whenever attr still reports
        // equipment, coins or token coins after the pick-up attempt.
        if (attr.equipList.Count > 0 || attr.coinNum > 0 || attr.tokenCoins > 0)
        {
            NGUITools.Destroy(treasureBox);
        }
    }    
}
