/*
 * Drives a grid cell's exit door. Start picks the locked or unlocked visuals and registers the
 * door as curPortal. OnLeftClick either spends a key through the DelayOpen coroutine or records
 * the hero's level and loads the next level. Clicks are ignored unless both the hero and monster
 * rounds are completed and the static isEnable gate is set. On level 0 the door always leads
 * straight to level 1, whatever its type or lock state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Portal : GridBase
{
    public DoorType portalType;

    /// <summary>
    /// Holds the last portal whose Start ran; each new portal overwrites it.
    /// </summary>
    public static Portal curPortal;

    public bool isLocked = false;

    public UISpriteAnimation normalDoorAni;
    public GameObject unlockdoorLight;
    public GameObject lockdoorLight;

    // 顶层特效
    public GameObject fxObj;

    /// <summary>
    /// Static switch shared by all portals; while it is false, OnLeftClick does nothing.
    /// </summary>
    public static bool isEnable = true;

    // 已占用的格子队列
    protected List<Vector2> usedGridsList = new List<Vector2>();

    /// <summary>
    /// Builds the lookup name by plain concatenation, e.g. row 3, col 4 gives "portal_34".
    /// </summary>
    public static string GetPortalObjName(int row, int col)
    {
        return "portal_" + row + col;
    }

    protected override void Awake()
    {
        occupancyType = GridOccupancyType.eOccupancyCoexist;
    }

    protected override void Start()
    {
        curPortal = this;

        // On level 0 the early return also skips destroying fxObj and calling UpdateGrids.
        if (GameData.GetCurrentLevel() == 0)
        {
            normalDoorAni.gameObject.SetActive(false);
            return;
        }
        if (isLocked)
        {
            normalDoorAni.gameObject.SetActive(true);
            unlockdoorLight.SetActive(false);
        }
        else
        {
            unlockdoorLight.SetActive(true);
            normalDoorAni.gameObject.SetActive(false);
            UISprite spriteUp = GetComponent<UISprite>();
            spriteUp.spriteName = "exit";
        }
        NGUITools.Destroy(fxObj);
        UpdateGrids();
    }

    /// <summary>
    /// Set when an unlock starts; once set, it keeps OnLeftClick from starting a second unlock.
    /// </summary>
    bool mUnLockAnimate = false;

    public IEnumerator DelayOpen(bool isForceOpen = false)
    {
        Singleton2Mono<AudioManager>.GetInstance().PlayUnlockDungeonDoor();
        mUnLockAnimate = true;
        // The key is charged only after the 0.4 s delay, and isForceOpen opens the door without
        // using one.
        yield return new WaitForSeconds(0.4f);
        if (!isForceOpen)
        {
            GameData.userKeys--;
        }
        normalDoorAni.enabled = true;
        lockdoorLight.SetActive(true);
        isLocked = false;
    }

    public void SetType(DoorType type)
    {
        

        // spriteName is "exit" for every type, so only portalType changes the click behaviour.
        portalType = type;
        string spriteName = "exit";
        UISprite sprite = GetComponent<UISprite>();
        if (sprite)
        {
            sprite.spriteName = spriteName;
        }
    }

    public override void OnLeftClick()
    {
        if (!isEnable || !Hero.isRoundCompleted || !MonsterBase.isRoundCompleted)
        {
            return;
        }
        if (GameData.GetCurrentLevel() == 0)
        {
            DiabloScene.GotoLevel(GameData.GetCurrentLevel() + 1);
        }
        else if (portalType == DoorType.eExit)
        {
            // During a boss battle the lock is bypassed, so the door leads down without a key.
            if (isLocked && !GameData.isBossBattle && !mUnLockAnimate)
            {
                // Example: with userKeys 0 the player gets the wrong sound and a toast; with 1,
                // DelayOpen later drops it to 0.
                if (GameData.userKeys <= 0)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                    CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_key"), 3.0f);
                }
                else
                {
                    StartCoroutine(DelayOpen());
                }
            }
            else   // 进入下一层
            {
                // 保存当前层角色属性
                Hero hero = Hero.GetCurHero();
                // The statistics entry is skipped when no current hero exists, but the level
                // change still happens.
                if (hero != null)
                {
                    LevelInfo info = new LevelInfo();
                    info.levelIndex = GameData.GetCurrentLevel();
                    info.heroLevel = hero.level;
                    DataStatistics.data.levelInfo.Add(info);
                }
                Singleton2Mono<AudioManager>.GetInstance().PlayDownStare();
                DiabloScene.GotoLevel(GameData.GetCurrentLevel() + 1);
            }
        }
    }

    public override void OnRightClick()
    {

    }
}
