/*
 * Shows one carry-over upgrade row. The Attr setter fills the name and detail, and RefreshByAttr
 * draws the button, cost, background and level pips from the attribute's curLevel and groupList. A
 * click spends gold, saves it, unlocks the attribute and asks the owning panel to refresh its
 * list. UnLock either hides the lock at once, or first scrolls the panel slider toward this item's
 * row and then plays the scale, alpha and sheet animations. The owner must set panel and index
 * before UnLock runs, because the row math reads them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarryOverUIItem : MonoBehaviour {
    [HideInInspector]
    public CommonTooltipCarrayOverPanel panel;
    [HideInInspector]
    public int index;
    
    public UILabel nameLabel;
    public UIButton upgradeBtn;
    public UISprite[] upgradeLevels;
    public UILabel detailLabel;
    public UISprite bgSprite;
    public UISprite lockSprite;
    public UILabel costLabel;
    
    public TweenScale scaleTween;
    public TweenAlpha alphaTween;
    public MutiSpriteAnimation unLockAni;
    
    private float mDelayUnLockTime;
    private CarryOverAttribute mAttr;

    public CarryOverAttribute Attr {
        get {
            return mAttr;
        }
        // Only the two labels are set here; RefreshByAttr must run afterwards to draw the rest of
        // the row.
        set {
            mAttr = value;
            if (value != null) {
                nameLabel.text = value.name;
                detailLabel.text = value.detail;
            }
        }
    }

    public void OnUpgradBtnClick() {
        // The price is the groupList entry at curLevel. When gold does not cover it, the click
        // does nothing.
        if (GameData.userProperty.goldCoins >= Attr.groupList[Attr.curLevel].cost) {
            GameData.userProperty.goldCoins -= Attr.groupList[Attr.curLevel].cost;
            GameData.userProperty.UpdateDataToDb();
            Attr.Unlock();
            panel.RefreshList();
        }
    }

    public void RefreshByAttr() {
        if (Attr.IsComplete()) {
            upgradeBtn.gameObject.SetActive(false);
            bgSprite.spriteName = "levelup_bar_02";
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH36);
            if (!CommonUtils.IsListValid(CarryOverAttribute.GetUncompleteList())) {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH37);
            }
        } else {
            upgradeBtn.gameObject.SetActive(true);
            // When gold is short the button stays visible but is disabled.
            upgradeBtn.isEnabled = GameData.userProperty.goldCoins >= Attr.groupList[Attr.curLevel].cost;
            bgSprite.spriteName = "levelup_bar_01";
            costLabel.text = Attr.groupList[Attr.curLevel].cost.ToString();
        }
        // Pips past groupList.Count are hidden, pips below curLevel use point_02 and the rest use
        // point_01. For example, 3 levels, curLevel 1 and 5 pips give point_02, point_01, point_01
        // and two hidden pips.
        for (int i = 0; i < upgradeLevels.Length; ++i) {
            if (i >= Attr.groupList.Count) {
                upgradeLevels[i].gameObject.SetActive(false);
            } else {
                upgradeLevels[i].gameObject.SetActive(true);
                if (i >= Attr.curLevel) {
                    upgradeLevels[i].spriteName = "point_01";
                } else {
                    upgradeLevels[i].spriteName = "point_02";
                }
                upgradeLevels[i].MakePixelPerfect();
            }
        }
        lockSprite.gameObject.SetActive(false);
    }

    public void UnLock(bool withAni) {
        if (withAni) {
            int currentRow = GetCurrentRow();
            int rowTotal = panel.GetMaxRow();
            mDelayUnLockTime = 0;
            // The slider target is this row's share of all rows; for example, row 2 of 4 gives
            // 0.5.
            StartCoroutine(DelayUnlock(panel.slider.value, (float)currentRow / rowTotal));
        } else {
            // Without animation the lock is hidden at once; the animated path leaves that to
            // OnScaleTweenEnd.
            lockSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the 1-based row as the ceiling of (index + 1) / columns. For example, index 4 with 3
    /// columns gives 5 / 3 = 1, plus 1 for the remainder 2, so row 2.
    /// </summary>
    private int GetCurrentRow() {
        int baseValue = (index + 1) / panel.table.columns;
        int rowRest = (index + 1) % panel.table.columns;
        return baseValue + (rowRest > 0 ? 1 : 0);
    }
	
    private IEnumerator DelayUnlock(float startValue, float endValue) {
        // The scroll is skipped when the slider already sits at or past the target. Otherwise the
        // slider moves one step per frame over delayUnlockDuration, and Mathf.Lerp clamps the last
        // step at endValue.
        while (startValue < endValue && mDelayUnLockTime < panel.delayUnlockDuration) {
            mDelayUnLockTime += Time.deltaTime;
            panel.slider.value = Mathf.Lerp(startValue, endValue, mDelayUnLockTime / panel.delayUnlockDuration);
            yield return 0;
        }
        scaleTween.PlayForward();
        alphaTween.PlayForward();
        unLockAni.PlayAtSheetIndex(0);
    }

    public void OnScaleTweenEnd() {
        lockSprite.gameObject.SetActive(false);
    }
}
