/*
 * Drives the hero selection carousel. Awake clones one button per hero into a horizontal row 90
 * units apart and preselects the active hero. The Select setter refreshes the stats, description,
 * buy and start controls for the chosen hero. The row scrolls one hero at a time through the
 * arrows, drag-release snapping or joystick moves. GoToIndex and MoveXSmooth animate each scroll
 * and keep mScrollIndex as the leftmost visible hero. OnEnable and OnDisable pair up the scroll,
 * joystick and purchase-event registrations. Heroes are unlocked by a store purchase, reported
 * through OnPurchaseComplete, or by paying gold coins in OnBuyHeroBtnClick.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class MainSceneSelectHeroPanel : MonoBehaviour, IJoyStickPanel
{
    public MainSceneHeroButton heroBase;
    public Transform heroParent;
    public UIScrollView heroScroll;
    public UIButton btnLeft;
    public UIButton btnRight;
    public UIButton buyBtnObj;
    public GameObject restorePurchaseBtnObj;
    public UILabel unlockLabel;
    public GameObject buyBtnBg;
    public UILabel priceLabel;
    /// <summary>
    /// One button per entry in GameData.heroBaseList, in list order. Each button's index matches
    /// its position in this array.
    /// </summary>
    private MainSceneHeroButton[] mHeros;
    /// <summary>
    /// Index of the leftmost visible hero. It ranges from 0 to mHeros.Length minus mMaxItemPerView.
    /// </summary>
    private int mScrollIndex;
    /// <summary>
    /// True while MoveXSmooth runs. GoToIndex ignores new requests while it is set.
    /// </summary>
    private bool mScrolling;
    /// <summary>
    /// Horizontal spacing between hero buttons. It is used both to place them and to turn a scroll
    /// position into an index.
    /// </summary>
    private float mItemWidth = 90;
    /// <summary>
    /// Number of heroes visible at once. It sets the highest scroll index.
    /// </summary>
    private int mMaxItemPerView = 5;
    public UIButton startButton;
    
    //hero attribute
    public UIScrollView detailScrollView;
    public UILabel strengthLabel;
    public UILabel dexLabel;
    public UILabel intlligenceLabel;
    public UILabel stamaLabel;
    public UILabel damageLabel;
    public UILabel hitLabel;
    public UILabel criticalLabel;
    public UILabel luckLabel;
    public UILabel armorLabel;
    public UILabel dodgeLabel;
    public UILabel blockLabel;
    public UILabel resLabel;
    public UILabel descriptionLabel;

    private MainSceneHeroButton mSelect;
    /// <summary>
    /// Assigning a coming-soon hero is ignored, so the previous selection stays. Otherwise the
    /// highlight moves to the new button and the detail area is rebuilt from its heroAttr.
    /// </summary>
    public MainSceneHeroButton Select
    {
        get
        {
            return mSelect;
        }
        set
        {
            if (value != null && value.CommingSoon)
                return;
            if (mSelect != null)
                mSelect.selectSprite.gameObject.SetActive(false);
            mSelect = value;
            if (value != null)
            {
                value.selectSprite.gameObject.SetActive(true);

                HeroAttrClone attr = value.heroAttr;

                bool isPurchased = false;
                // If the store reports this hero as purchased while it is still locked,
                // purchaseSuccessful is called for its purchase id. This check runs only once
                // purchase info has loaded.
                if (IAPAndGamecenter.GetInstance().IsPurchasesInfoLoaded())
                {
                    string iapId = GetPurchaseIdByHero(attr.heroType);
                    if (IAPAndGamecenter.GetInstance().purchaseInfoMap.ContainsKey(iapId))
                    {
                        isPurchased = IAPAndGamecenter.GetInstance().purchaseInfoMap[iapId].isPurchased;
                        if (isPurchased && !attr.isUnlock)
                        {
                            IAPAndGamecenter.GetInstance().purchaseSuccessful(iapId);
                        }
                    }
                }

                if (attr != null)
                {
                    if (attr.isUnlock)
                    {
                            strengthLabel.text = attr.baseAttr.strength.ToString();
                            dexLabel.text = attr.baseAttr.dex.ToString();
                            intlligenceLabel.text = attr.baseAttr.intelligence.ToString();
                            stamaLabel.text = attr.baseAttr.stamina.ToString();
                            damageLabel.text = attr.baseAttr.maxATK.ToString();
                            // Shown hit, dodge and resist rates add the hero's base rate to a
                            // bonus computed from dex or intelligence. The "{0:0%}" format prints
                            // a fraction as a whole percent, so 0.12 shows as "12%".
                            hitLabel.text = string.Format("{0:0%}", attr.baseAttr.extAttr.hitRate + Hero.CalculateHitRateEx(attr.baseAttr.dex));
                            criticalLabel.text = string.Format("{0:0%}", attr.baseAttr.extAttr.criticalAtkRate);
                            luckLabel.text = attr.baseAttr.extAttr.mf.ToString();
                            armorLabel.text = attr.baseAttr.maxDEF.ToString();
                            dodgeLabel.text = string.Format("{0:0%}", attr.baseAttr.extAttr.dodgeRate + Hero.CalculateDodgeRateEx(attr.baseAttr.dex));
                            blockLabel.text = string.Format("{0:0%}", attr.baseAttr.extAttr.blkRate);
                            resLabel.text = string.Format("{0:0%}", attr.baseAttr.extAttr.resistRate + Hero.CalculateResistRateEx(attr.baseAttr.intelligence));

                            // For an unlocked hero, the start button is enabled and the buy and
                            // restore controls are hidden.
                            startButton.isEnabled = true;
                            buyBtnObj.gameObject.SetActive(false);

                            restorePurchaseBtnObj.SetActive(false);
                            unlockLabel.gameObject.SetActive(true);
                            descriptionLabel.gameObject.SetActive(false);
                            buyBtnBg.SetActive(false);
                            HeroPassiveSkillAttribute passiveSkill = HeroPassiveSkillAttribute.GetByHeroId(attr.id);
                            if (passiveSkill != null)
                            {
                                // The passive skill text is appended in NGUI color markup, and
                                // "[-]" ends the color.
                                unlockLabel.text = attr.actorDetail + "\n\n[ffb30e]" + passiveSkill.detail + "[-]";
                            }
                            else
                            {
                                unlockLabel.text = attr.actorDetail;
                            }
                    }
                    else
                    {
                        // For a locked hero, every stat shows "?" and the start button is
                        // disabled.
                        string noUnlockHeroData = "?";
                        strengthLabel.text = noUnlockHeroData;
                        dexLabel.text = noUnlockHeroData;
                        intlligenceLabel.text = noUnlockHeroData;
                        stamaLabel.text = noUnlockHeroData;
                        damageLabel.text = noUnlockHeroData;
                        hitLabel.text = noUnlockHeroData;
                        criticalLabel.text = noUnlockHeroData;
                        luckLabel.text = noUnlockHeroData;
                        armorLabel.text = noUnlockHeroData;
                        dodgeLabel.text = noUnlockHeroData;
                        blockLabel.text = noUnlockHeroData;
                        resLabel.text = noUnlockHeroData;

                        buyBtnObj.gameObject.SetActive(false);

                        unlockLabel.gameObject.SetActive(true);
                        descriptionLabel.gameObject.SetActive(true);

                        buyBtnBg.SetActive(true);
                        unlockLabel.text = attr.unlockDetail;
                        // An empty unlockDetail means the hero is bought with gold. The buy button
                        // shows the 6000 price and is disabled when the player has fewer coins.
                        // OnBuyHeroBtnClick deducts the same 6000.
                        if (attr.unlockDetail == string.Empty)
                        {
                            buyBtnBg.SetActive(false);
                                buyBtnObj.gameObject.SetActive(true);
                                priceLabel.text = "6000";
                                if (GameData.userProperty.goldCoins < 6000)
                                {
                                    buyBtnObj.isEnabled = false;
                                }
                        }

                        startButton.isEnabled = false;
                        HeroPassiveSkillAttribute passiveSkill = HeroPassiveSkillAttribute.GetByHeroId(attr.id);
                        if (passiveSkill != null)
                        {
                            descriptionLabel.text = attr.actorDetail + "\n\n[ffb30e]" + passiveSkill.detail + "[-]";
                        }
                        else
                        {
                            descriptionLabel.text = attr.actorDetail;
                        }
                    }
                }

                // Scrolls the detail view back to its start so each new hero's text is read from
                // the top.
                detailScrollView.ResetPosition();
            }
        }
    }

	// Use this for initialization
	void Start () {

    }

    void Awake()
    {
        // The array is sized before cloning because the Select assignment inside the loop reads
        // mHeros entries through the setter.
        mHeros = new MainSceneHeroButton[GameData.heroBaseList.Count];
        int curHeroId = HeroDatabase.GetActiveHeroId(GameData.jalravikId);
        for (int i = 0; i < GameData.heroBaseList.Count; i++)
        {
            GameObject go = Instantiate(heroBase.gameObject) as GameObject;
            go.name = "hero_" + i.ToString();
            go.transform.parent = heroParent;
            // Buttons start at x = -180 and step by mItemWidth. For example, hero 2 sits at x = 0.
            // The y offset depends on GameData.IsIOS169.
            go.transform.localPosition = new Vector3(-180 + mItemWidth * i, GameData.IsIOS169?0:49);
            go.transform.localScale = Vector3.one;
            mHeros[i] = go.GetComponent<MainSceneHeroButton>();
            mHeros[i].heroAttr = GameData.heroBaseList[i];
            mHeros[i].index = i;
            // Preselecting the active hero runs the full Select setter, so the detail panel is
            // filled before the panel is shown.
            if (mHeros[i].heroAttr.id == curHeroId)
                Select = mHeros[i];
        }
        heroBase.gameObject.SetActive(false);
        CheckBtnClickEnable();

		restorePurchaseBtnObj.SetActive(false);
    }

    /// <summary>
    /// Each enable resets the scroll view and sets mScrollIndex to 0 so the index matches the reset
    /// position. It then registers for drag-release, joystick input at tooltip priority and
    /// purchase events. It also repeats the purchase reconciliation from Select for every hero.
    /// </summary>
    public void OnEnable()
    {
        heroScroll.onDragFinished += OnScrollFinish;
        heroScroll.ResetPosition();
        mScrollIndex = 0;
        CheckBtnClickEnable();

        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eToolTip);
        IAPAndGamecenter.GetInstance().onPurchaseComplete += OnPurchaseComplete;

        for (int i = 0; i < mHeros.Length; i++)
        {
            MainSceneHeroButton heroButton = mHeros[i];
            if (IAPAndGamecenter.GetInstance().IsPurchasesInfoLoaded())
            {
                string iapId = GetPurchaseIdByHero(heroButton.heroAttr.heroType);
                if (IAPAndGamecenter.GetInstance().purchaseInfoMap.ContainsKey(iapId))
                {
                    bool isPurchased = IAPAndGamecenter.GetInstance().purchaseInfoMap[iapId].isPurchased;
                    if (isPurchased && !heroButton.heroAttr.isUnlock)
                    {
                        IAPAndGamecenter.GetInstance().purchaseSuccessful(iapId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the handlers that OnEnable added. Without this, each re-enable would add a duplicate
    /// handler.
    /// </summary>
    public void OnDisable()
    {
        heroScroll.onDragFinished -= OnScrollFinish;
        GameControl.GetInstance().UnRegistPanel(this);
        IAPAndGamecenter.GetInstance().onPurchaseComplete -= OnPurchaseComplete;
    }

    public void OnCloseBtnClick()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only an unlocked, available hero can be chosen. Choosing the already-active hero just closes
    /// the panel. Any other choice restarts through Hero.Restart and sets the new active hero in
    /// its callback.
    /// </summary>
    public void OnSelectClick()
    {
        if (Select != null && Select.heroAttr != null && Select.heroAttr.isUnlock && !Select.CommingSoon)
        {
            if (Select.heroAttr.id == HeroDatabase.GetActiveHeroId(GameData.jalravikId))
            {
                gameObject.SetActive(false);
                return;
            }
            Hero.Restart(true, () =>
            {
                HeroDatabase.SetActiveHero(GameData.jalravikId, Select.heroAttr.id);
            });
        }
        else
        {
            AudioManager.GetInstance().PlayWrong();
        }
    }

    public void OnLeftArrowClick()
    {
        GoToIndex(mScrollIndex - 1);
    }

    public void OnRightArrowClick()
    {
        GoToIndex(mScrollIndex + 1);
    }
	
    void OnScrollFinish()
    {
        GoToNearestIndex();
    }

    void GoToNearestIndex()
    {
        // Turns the scroll offset into a fractional index. For example, x = -130 gives 130 / 90 =
        // 1.44, which rounds to 1.
        float curTargetIndex = heroScroll.transform.localPosition.x / -mItemWidth;
        if (curTargetIndex <= 0)
        {
            GoToIndex(0);
        }
        else
        {
            int targetIndex = Mathf.RoundToInt(curTargetIndex);
            // The index is clamped so the last page stays full. With 8 heroes the highest index is
            // 3. force makes GoToIndex snap back even when the rounded index equals the current
            // one.
            targetIndex = Mathf.Clamp(targetIndex, 0, mHeros.Length - mMaxItemPerView);
            GoToIndex(targetIndex, true);
        }
    }
	
    /// <summary>
    /// Rejects requests while an animation runs, repeats of the current index unless forced, and
    /// indices outside 0 to mHeros.Length - mMaxItemPerView. Otherwise it sets the new index right
    /// away and animates by the gap between the current x and -index * mItemWidth.
    /// </summary>
    void GoToIndex(int index, bool force = false)
    {
        int maxIndex = mHeros.Length - mMaxItemPerView;
        if (mScrolling || index == mScrollIndex && !force || index < 0 || index > maxIndex)
        {
            return;
        }

        float curX = heroScroll.transform.localPosition.x;
        float moveX = -index * mItemWidth;
        mScrollIndex = index;

        StartCoroutine(MoveXSmooth(moveX - curX));
    }

    /// <summary>
    /// Moves the view at constant speed over 0.2 seconds. The last frame moves only by the
    /// remaining time, so the total travel equals distance. Example: distance -90 gives a speed of
    /// -450 per second, so a frame of 0.05 seconds moves -22.5. The arrows are refreshed once the
    /// move finishes.
    /// </summary>
    IEnumerator MoveXSmooth(float distance)
    {
        float duration = 0.2f;
        float speed = distance / duration;
        float total = 0;
        mScrolling = true;

        while (total < duration)
        {
            float nextTotal = total + Time.deltaTime;
            if (nextTotal < duration)
            {
                heroScroll.MoveRelative(new Vector3(speed * Time.deltaTime, 0, 0));
            }
            else
            {
                heroScroll.MoveRelative(new Vector3(speed * (duration - total), 0, 0));
            }
            total += Time.deltaTime;

            yield return 0;
        }

        mScrolling = false;
        CheckBtnClickEnable();
    }

    /// <summary>
    /// Left is disabled at index 0. Right is disabled once the last hero is visible. For example,
    /// with 8 heroes and index 3, 3 + 5 &gt;= 8, so right is disabled.
    /// </summary>
    void CheckBtnClickEnable()
    {
        if (mScrollIndex - 1 < 0)
        {
            btnLeft.isEnabled = false;
        }
        else
        {
            btnLeft.isEnabled = true;
        }

        if (mScrollIndex + mMaxItemPerView >= mHeros.Length)
        {
            btnRight.isEnabled = false;
        }
        else
        {
            btnRight.isEnabled = true;
        }
    }

    /// <summary>
    /// Finds the button for the selected hero and unlocks it. Reassigning Select to itself re-runs
    /// the setter so the panel shows the unlocked state. 6000 coins are then taken through
    /// PickUpCoin with a negative amount, and the user data is saved to the database.
    /// </summary>
    public void OnBuyHeroBtnClick()
    {
        for (int i = 0; i < mHeros.Length; i++)
        {
            if (mHeros[i].heroAttr.id == Select.heroAttr.id)
            {
                mHeros[i].heroAttr.Change2Unlock();
                mHeros[i].heroAttr = mHeros[i].heroAttr;
                if (Select == mHeros[i])
                {
                    Select = Select;
                }

                Debug.Log(mHeros[i].heroAttr.id);
                Select.heroAttr.isUnlock = true;

                //delcut gold coin
                Hero hero = Hero.GetCurHero();
                hero.PickUpCoin(-6000);
                GameData.userProperty.UpdateDataToDb();
            }
        }
    }

    bool UnlockHero(int id, bool unlock = true)
    {
        return HeroAttrClone.UnlockHero(id, unlock);
    }

    /// <summary>
    /// Maps a hero type to its store purchase id. Types not listed return an empty string, which
    /// matches no entry in purchaseInfoMap. Keep this in step with GetPurchaseHeroById.
    /// </summary>
    string GetPurchaseIdByHero(HeroType type)
    {
        string purchaseId = string.Empty;
        switch (type)
        {
            case HeroType.eWitch:
                purchaseId = "RSK.HERO.WITCH";
                break;
            case HeroType.eVampire:
                purchaseId = "RSK.HERO.VAMPIRE";
                break;
            case HeroType.eDruid:
                purchaseId = "RSK.HERO.DRUID";
                break;
            case HeroType.ePaladin:
                purchaseId = "RSK.HERO.PALADIN";
                break;
            case HeroType.eCook:
                purchaseId = "RSK.HERO.COOK";
                break;
            case HeroType.eDragonMen:
                purchaseId = "RSK.HERO.DRAGONMEN";
                break;
            case HeroType.eSuccubus:
                purchaseId = "RSK.HERO.SUCCUBUS";
                break;
            case HeroType.eMorte:
                purchaseId = "RSK.HERO.MORTE";
                break;
            case HeroType.eCollector:
                purchaseId = "RSK.HERO.COLLECTOR";
                break;
        }
        return purchaseId;
    }

    /// <summary>
    /// The reverse of GetPurchaseIdByHero. Any other id yields HeroType.eUnknow.
    /// </summary>
    HeroType GetPurchaseHeroById(string id)
    {
        HeroType type = HeroType.eUnknow;
        if (id == "RSK.HERO.WITCH")
            type = HeroType.eWitch;
        else if (id == "RSK.HERO.VAMPIRE")
            type = HeroType.eVampire;
        else if (id == "RSK.HERO.DRUID")
            type = HeroType.eDruid;
        else if (id == "RSK.HERO.PALADIN")
            type = HeroType.ePaladin;
        else if (id == "RSK.HERO.COOK")
            type = HeroType.eCook;
        else if (id == "RSK.HERO.DRAGONMEN")
            type = HeroType.eDragonMen;
        else if (id == "RSK.HERO.SUCCUBUS")
            type = HeroType.eSuccubus;
        else if (id == "RSK.HERO.MORTE")
            type = HeroType.eMorte;
        else if (id == "RSK.HERO.COLLECTOR")
            type = HeroType.eCollector;
        return type;
    }

    public void OnRestoreBtnClick()
    {
        IAPAndGamecenter.GetInstance().restoreIAP();
    }

    /// <summary>
    /// Only hero purchases are handled. Every button whose hero type matches the purchased id is
    /// unlocked, and the selection is refreshed if it is one of them.
    /// </summary>
    void OnPurchaseComplete(PurchaseType type, string purchaseId)
    {
        if (type == PurchaseType.eHeroIAP)
        {
            HeroType heroType = GetPurchaseHeroById(purchaseId);
            for (int i = 0; i < mHeros.Length; i++)
            {
                if (mHeros[i].heroAttr.heroType == heroType)
                {
                    mHeros[i].heroAttr.Change2Unlock();
                    mHeros[i].heroAttr = mHeros[i].heroAttr;
                    if (Select == mHeros[i])
                    {
                        Select = Select;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Buttons are read in a fixed priority, so one call handles only one action. A is select, B is
    /// close, and the stick moves the selection.
    /// </summary>
    public void ProcessJoyStickInput()
    {
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0)
        {
            OnSelectClick();
        }
        else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0)
        {
            OnCloseBtnClick();
        }
        else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX) > 0)
        {
            // Moving right past the visible window scrolls one step first. Example: scroll index 0
            // and selected hero 4 gives 5 >= 5, so the row scrolls to 1 and hero 5 is selected.
            // The index is clamped at the array ends.
            if (Select.index + 1 >= mScrollIndex + mMaxItemPerView)
            {
                GoToIndex(mScrollIndex + 1);
            }
            Select = mHeros[Mathf.Clamp(Select.index + 1, 0, mHeros.Length - 1)];
        }
        else if (GameControl.GetInstance().GetButtonDown(JoyStickControl.LeftStickX) < 0)
        {
            if (Select.index - 1 < mScrollIndex)
            {
                GoToIndex(mScrollIndex - 1);
            }
            Select = mHeros[Mathf.Clamp(Select.index - 1, 0, mHeros.Length - 1)];
        }
    }
}
