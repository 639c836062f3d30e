/*
 * A single persistent tooltip root that owns the UI camera, black mask, cursor, danger, toast and
 * loading views, plus two parents for pop-up panels. The instance is set in Awake or loaded lazily
 * from a Resources prefab by Instance, and it survives scene loads. Each Show method fetches its
 * panel through RSKPanel.AddPanelTo under normalPanel or specialPanel, copies its arguments into
 * the panel's fields, then calls Show, or UnShow when hiding. ProcessHotKey maps keys onto these
 * panels, the backpack, the hero, props and skills, treating a non-null
 * CommonTooltipPanelBase.currentPanel as an open alert.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CommonTooltip : MonoBehaviour
{
	/// <summary>
	/// Resource paths of the pop-up prefabs. Each Show method passes one to RSKPanel.AddPanelTo,
	/// and ProcessHotKey compares heroStatusPanel with the open panel's PrefabPath.
	/// </summary>
	public static string gameOver = "tooltips/special/game_over_page";
	public static string carryOverPanel = "tooltips/special/carryover";
	public static string runeWordsPanel = "tooltips/special/runewords";
	public static string exitGamePanel = "tooltips/special/exit_game";
	public static string battleItem = "tooltips/normal/battle_item_hint";
	public static string equipDetail = "tooltips/normal/equipment_detail";
	public static string hint = "tooltips/normal/hint";
	public static string propPanel = "tooltips/normal/prop_tips";
	public static string skillPanel = "tooltips/normal/skill_tips";
    public static string tombStoneTip = "tooltips/normal/tombstone_hint";
	public static string treasureBox = "tooltips/normal/treasure_box";
	public static string selectBox = "tooltips/normal/god_belive";
	public static string monsterTip = "tooltips/normal/monster_tip";
	public static string pointModify = "tooltips/normal/point_modify";
    public static string xBowDirection = "tooltips/normal/xbow_direction";
    public static string instalRuneStone = "tooltips/normal/runestone_give";
    public static string backpackItemDetail = "tooltips/normal/backpack_item_detail";
    public static string poemPanel = "tooltips/normal/poem";
    public static string settingPanel = "tooltips/normal/setting";
    public static string heroStatusPanel = "tooltips/normal/hero_status";
    public static string dungeonRewardPanel = "tooltips/normal/dungeon_reward";
	public static string firstWorshipTipPanel = "tooltips/normal/first_god_worship_panel";
    public static string purchasePanel = "tooltips/normal/purchase";
    public static string downloadPanel = "tooltips/normal/download";

	private static CommonTooltip mInstance;
	
	public Camera uiCamera;
	public UITweener blackMaskTween;
	public UIPanel cursorPanel;	// 鼠标
	public UIPanel dangerousPanel;	// 危险提示
	public CommonToolTipToast toast;	// TOAST提示
	public CommonTooltipLoading loading;	// 转场动画
    public Transform normalPanel;
    public Transform specialPanel;	//提升到最上层的UI，如退出界面，alert界面

	/// <summary>
	/// Holds the pending DisappearMask coroutine so that a later ShowMask(true) can stop it before
	/// it deactivates the mask.
	/// </summary>
	private Coroutine mDisappearMask;
	
	/// <summary>
	/// Lazily creates the root from the common_tooltip prefab, marks it DontDestroyOnLoad and
	/// resets it: toast, mask and danger panel hidden, loading hidden, cursor panel active. If the
	/// prefab does not load, null is returned and the next call tries again.
	/// </summary>
	public  static CommonTooltip Instance {
		get {
			if (mInstance == null) {
				GameObject go = Resources.Load(GameData.GetRootPrefabPath("common_tooltip"), typeof(GameObject)) as GameObject;
				if (go) {
					GameObject instance = UnityEngine.Object.Instantiate(go) as GameObject;
					mInstance = instance.GetComponent<CommonTooltip>();
					DontDestroyOnLoad(instance);
					mInstance.ClearAll();
					mInstance.loading.Hidden();
					mInstance.cursorPanel.gameObject.SetActive(true);
				}
			}
			return mInstance;
		}
	}

	/// <summary>
	/// Unlike Instance, this never loads anything; it returns null until Instance or Awake has set
	/// the field.
	/// </summary>
	public static CommonTooltip GetInstance() {
		return mInstance;
	}


	/// <summary>
	/// The first instance becomes the persistent one; any later copy destroys its own GameObject,
	/// so only one root remains.
	/// </summary>
	void Awake() {
		if (mInstance == null) {
			mInstance = this;
			DontDestroyOnLoad(this.gameObject);
			ClearAll();
		} else {
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// The checks use GetKeyDown, so this must be called every frame to catch presses. Each key is
	/// checked on its own, so several keys can act in the same frame. Nothing runs while the
	/// loading view is showing.
	/// </summary>
	public void ProcessHotKey () {
		//锁定界面
		if (loading.isShowingLoading) { //加载时候不可操作
			return;
		}


		// Escape closes in priority order: the open alert panel first, else an open backpack, else
		// it quits through QuitAppReceiver.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (IsAlertViewOpen()) {
				CommonTooltipPanelBase.currentPanel.OnEscapeClick();
			} else if (BackpackInit.GetInstance() != null && BackpackInit.GetInstance().isOpen) {
				BackpackInit.GetInstance().Close();
			} else {
				QuitAppReceiver.GetInstance().OnApplicationQuit();
			}
		}

		// B toggles the backpack only when no alert panel is open; with one open it closes that
		// panel the same way Escape does.
		if (Input.GetKeyDown(KeyCode.B)) {
			if (IsAlertViewOpen()) {
				CommonTooltipPanelBase.currentPanel.OnEscapeClick();
			} else if (BackpackInit.GetInstance() != null) {
				if (BackpackInit.GetInstance().isOpen) {
					BackpackInit.GetInstance().Close();
				} else {
					BackpackInit.GetInstance().Show(BackpackType.eBackpack);
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Tab)) {
            if (Hero.GetCurHero() != null) {
                Hero.GetCurHero().OnSwitchBtnClick();
            }
		}

        // Return needs a current hero. With an alert open it only closes the hero status panel and
        // ignores any other panel; with none open it opens hero status.
        if (Input.GetKeyDown(KeyCode.Return) && Hero.GetCurHero() != null) {
            if (IsAlertViewOpen()) {
				if (CommonTooltipPanelBase.currentPanel.PrefabPath == heroStatusPanel) {
					CommonTooltipPanelBase.currentPanel.OnEscapeClick();
				}
			} else {
				ShowHeroStatus(true);
			}
        }

		// 当UI界面为打开时不允许使用技能
		if (Input.GetKeyDown(KeyCode.Alpha1) && Hero.GetCurHero() != null && !IsAlertViewOpen()) {
			if (BackpackInit.GetInstance() == null || !BackpackInit.GetInstance().isOpen) {
				PropUI prop = PropUIManager.GetUseablePropAtIndex(0);
				if (prop != null) {
					prop.OnClick();
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Alpha2) && Hero.GetCurHero() != null && !IsAlertViewOpen()) {
			if (BackpackInit.GetInstance() == null || !BackpackInit.GetInstance().isOpen) {
				PropUI prop = PropUIManager.GetUseablePropAtIndex(1);
				if (prop != null) {
					prop.OnClick();
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Alpha3) && Hero.GetCurHero() != null && !IsAlertViewOpen()) {
			if (BackpackInit.GetInstance() == null || !BackpackInit.GetInstance().isOpen) {
				PropUI prop = PropUIManager.GetUseablePropAtIndex(2);
				if (prop != null) {
					prop.OnClick();
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Q) && Hero.GetCurHero() != null && !IsAlertViewOpen()) {
			if (BackpackInit.GetInstance() == null || !BackpackInit.GetInstance().isOpen) {
				SkillUI skill = SkillUI.GetUseableSkillAtIndex(0);
				if (skill != null) {
					skill.OnLeftClick();
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.W) && Hero.GetCurHero() != null && !IsAlertViewOpen()) {
			if (BackpackInit.GetInstance() == null || !BackpackInit.GetInstance().isOpen) {
				SkillUI skill = SkillUI.GetUseableSkillAtIndex(1);
				if (skill != null) {
					skill.OnLeftClick();
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.E) && Hero.GetCurHero() != null && !IsAlertViewOpen()) {
			if (BackpackInit.GetInstance() == null || !BackpackInit.GetInstance().isOpen) {
				SkillUI skill = SkillUI.GetUseableSkillAtIndex(2);
				if (skill != null) {
					skill.OnLeftClick();
				}
			}
		}
	}
	
	/// <summary>
	/// The static field is cleared only if it points at this object, so destroying a rejected
	/// duplicate leaves the real root in place.
	/// </summary>
	void OnDestroy() {
		if (mInstance == this) {
			mInstance = null;
		}
	}
	
	// 技能面板
	public void ShowSkillTip(bool show, string skillName, string skillDetail, string iconName, bool isNew, int slotIndex) {
		// The panel is fetched before the show/hide branch, so hiding also goes through
		// AddPanelTo. Fields are filled before Show so that panels such as
		// CommonTooltipBackItemDetail can read them in Begin.
		CommonTooltipSkill panel = RSKPanel.AddPanelTo<CommonTooltipSkill>(skillPanel, normalPanel);
		if (show) {
			panel.mSkillName = skillName;
			panel.mDetail = skillDetail;
			panel.mIconName = iconName;
			panel.mIsNew = isNew;
			panel.mSlotIndex = slotIndex;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}

	public bool IsAlertViewOpen() {
		return CommonTooltipPanelBase.currentPanel != null;
	}
	
	// 怪物显示
	public void ShowMonsterTip(bool show, Monster monster, bool isNew) {
		CommonTooltipMonster panel = RSKPanel.AddPanelTo<CommonTooltipMonster>(monsterTip, normalPanel);
		if (show) {
			// A null monster returns without showing anything, after AddPanelTo has already run.
			if (monster == null) {
				return;
			}
			panel.mMonsterAttr = monster;
			panel.mIsNew = isNew;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}
    
	// 战斗道具
	public void ShowBattleItem(bool show, string name, string detail, UIAtlas firstAtlas, string firstIconName, UIAtlas secondAtlas = null, string secondIconName = null, bool isNew = false) {
		CommonTooltipBattleItem panel = RSKPanel.AddPanelTo<CommonTooltipBattleItem>(battleItem, normalPanel);
		
		if (show) {
			panel.mName = name;
			panel.mDetail = detail;
			panel.mFirstAtlas = firstAtlas;
			panel.mFirstSpriteName = firstIconName;
			panel.mSecondAtlas = secondAtlas;
			panel.mSecondSpriteName = secondIconName;
            panel.mIsNew = isNew;
            panel.Show();
		} else {
			panel.UnShow();
		}
	}
	
	//战斗物品
	public void ShowPropTip(bool show, PropAttribute attr, bool needDrop, int index, int useCount) {
		CommonTooltipProp panel = RSKPanel.AddPanelTo<CommonTooltipProp>(propPanel, normalPanel);

		if (show) {
			// A null attr likewise leaves the panel unshown.
			if (attr == null) {
				return;
			}
			panel.attr = attr;
			panel.mIndex = index;
			panel.propUseCount = useCount;
			panel.needDrop = needDrop;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}
	
	//宝箱判定
	public void ShowTreasureBox(bool show, TreasureBoxMainGame treasureBoxScript = null) {
		CommonTooltipTreasureBox panel = RSKPanel.AddPanelTo<CommonTooltipTreasureBox>(treasureBox, normalPanel);
		if (show) {
			panel.mTreasureBoxScript = treasureBoxScript;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}
	
	//大力量神水
	public void ShowMagicBottle() {
	}
	
	//判定是否展示或者收回列表
	public void ShowEquipDetail(bool show, EquipAttribute equipAttr, int displayPrice) {
		CommonTooltipEquipDetail panel = RSKPanel.AddPanelTo<CommonTooltipEquipDetail>(equipDetail, normalPanel);
		
		if (show) {
			if (equipAttr == null) {
				return;
			}
			panel.displayPrice = displayPrice;
			panel.equipAttr = equipAttr;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}

	public void ShowHintTip(bool show, string name, string detail, string confirmBtn, string cancelBtn, UnityEngine.Object target) {
		CommonTooltipHint panel = RSKPanel.AddPanelTo<CommonTooltipHint>(hint, normalPanel);
		if (show) {
			panel.mName = name;
			panel.mDetail = detail;
			panel.mConfirmText = confirmBtn;
			panel.mCancelText = cancelBtn;
			panel.target = target;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}

	//隐藏或者显示退出界面
	public void ShowExitGameTip (bool show, UnityEngine.Object target) {
		CommonTooltipExitGamePanel panel = RSKPanel.AddPanelTo<CommonTooltipExitGamePanel>(exitGamePanel, normalPanel);
		if (show) {
			panel.target = target;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}
	
	//神庙介绍
	public void ShowTempleTip(TempleAttribute attr) {
	}

	public void ShowNewSkill(HeroSkillAttribute attr) {
	}
	
	public void ShowPointModify(bool show) {
		PointModifyInit panel = RSKPanel.AddPanelTo<PointModifyInit>(pointModify, normalPanel);
		if (show) {
			panel.Show();
		} else {
			panel.UnShow();
		}
	}
	
	public void ShowGodBox(bool show, UIAtlas atlas, string iconName, string detail, int costMoney, UnityEngine.Object target) {
		CommonTooltipGodBox panel = RSKPanel.AddPanelTo<CommonTooltipGodBox>(selectBox, normalPanel);
		if (show) {
			panel.mAtlas = atlas;
			panel.mIconName = iconName;
			panel.mDetail = detail;
			panel.costCoin = costMoney;
			panel.mTarget = target;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}

    public void ShowHeroStatus(bool show) {
        CommonTooltipHeroStatus panel = RSKPanel.AddPanelTo<CommonTooltipHeroStatus>(heroStatusPanel, normalPanel);
		if (show) {
			panel.Show();
		} else {
			panel.UnShow();
		}
    }

	public void ShowPurchase(bool show, UnityEngine.Object target) {
		var panel = RSKPanel.AddPanelTo<CommonToolTipPurchase>(purchasePanel, normalPanel);
		if (show) {
			panel.target = target;
			panel.Show();
		} else {
			panel.Hide();
		}
	}

	public void ShowSetting(bool show, bool withButtons) {
		var panel = RSKPanel.AddPanelTo<CommonTooltipSetting>(settingPanel, normalPanel);
		if (show) {
			panel.showButtons = withButtons;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}

    public void ShowDungeonReward(bool show, List<BonusAttribute> list) {
        var panel = RSKPanel.AddPanelTo<CommonTooltipDungeonReward>(dungeonRewardPanel, normalPanel);
		if (show) {
			panel.attributes = list;
			panel.Show();
		} else {
			panel.UnShow();
		}
    }

    public void ShowCarryOverPanel(bool show) {
    	// The carry-over, rune words and game over panels go under specialPanel, which its field
    	// comment places above other UI; every other panel here uses normalPanel.
    	var panel = RSKPanel.AddPanelTo<CommonTooltipCarrayOverPanel>(carryOverPanel, specialPanel);
    	if (show) {
    		panel.Show();
    	} else {
    		panel.UnShow();
    	}
    }

    public void ShowRuneWordsPanel(bool show) {
        var panel = RSKPanel.AddPanelTo<CommonTooltipRuneWordsPanel>(runeWordsPanel, specialPanel);
        if (show) {
            panel.Show();
        } else {
            panel.UnShow();
        }
    }
	
	/// <summary>
	/// Showing cancels a pending DisappearMask and replays the fade-in from the start after delay,
	/// activating the mask first if needed. Hiding acts only when the mask is active and
	/// CommonTooltipPanelBase.list is empty, so the mask stays while any panel remains. It plays
	/// the tween in reverse and deactivates the object later.
	/// </summary>
	public void ShowMask(bool show, float delay = 0.0f) {
		if (show) {
			if (mDisappearMask != null) {
				StopCoroutine(mDisappearMask);
			}
			if (!blackMaskTween.gameObject.activeSelf) {
				blackMaskTween.gameObject.SetActive(true);
				blackMaskTween.delay = delay;
				blackMaskTween.ResetToBeginning();
				blackMaskTween.PlayForward();
			} else {
				blackMaskTween.delay = delay;
				blackMaskTween.ResetToBeginning();
				blackMaskTween.PlayForward();
			}
		} else {
			if (blackMaskTween.gameObject.activeSelf && CommonTooltipPanelBase.list.Count == 0) {
				blackMaskTween.delay = delay;
				blackMaskTween.PlayReverse();
				mDisappearMask = StartCoroutine(DisappearMask());
			}
		}
	}

	//下落隐藏背景
	private IEnumerator DisappearMask() {
		// Waits the tween duration and then deactivates; a ShowMask(true) in between stops this
		// coroutine.
		yield return new WaitForSeconds(blackMaskTween.duration);
		blackMaskTween.gameObject.SetActive(false);
	}

	//关闭拖放的TIP界面
	public void HiddenPanels() {

		// Only the mask and the danger panel are hidden; panels under normalPanel and specialPanel
		// are left as they are.
		blackMaskTween.gameObject.SetActive(false);
		dangerousPanel.gameObject.SetActive(false);

	}

	//清除TOAST
	public void ClearToast () {
		toast.gameObject.SetActive(false);
	}
	
	//每次载入新的场景时候清楚
	public void ClearAll() {
		ClearToast();
		HiddenPanels();
	}

	//点击遮罩收回最后一个界面
	public void OnBlackMaskClick () {
		// Forwards the click to the panel at index 0 of CommonTooltipPanelBase.list. A panel can
		// override OnBgMaskClick to ignore it, as CommonTooltipBattleItem does.
		if (CommonTooltipPanelBase.list.Count > 0) {
			CommonTooltipPanelBase.list[0].OnBgMaskClick();
		}
	}

	//处理tip提示位置
	private void AdjustTipPosition (Transform objTransform, float bgWidth, float bgHeight, ToolTipAlignType align, float w, float h) {
		float realWidth = bgWidth;
		float realHeight = bgHeight;
		
		//获取鼠标位置,计算相对位置
		Vector3 mPos = Input.mousePosition;
		objTransform.position = mInstance.uiCamera.ScreenToWorldPoint(mPos);
		Vector3 vec = objTransform.localPosition;
		
		float screenWidth = 512.0F;	// 设计宽度是512
		float screenHeight = 384.0F;
		
		float bgMaxX = screenWidth / 2;
		float bgMinX = -screenWidth / 2;
		float bgMaxY = screenHeight / 2;
		float bgMinY = -screenHeight / 2;
		
		float mDeltaX = 0;//相对差值
		float mDeltaY = 0;
		
		switch (align) {
		case ToolTipAlignType.eCenter:
			//判断是否X超出屏幕如果是，取反方向
			if (vec.x + realWidth > bgMaxX) {
				mDeltaX = -realWidth / 2;
			} else {
				mDeltaX = realWidth / 2;
			}
			
			//判断Y如果大于最大值，或小于最小值，需要纠正偏移
			float mDeltaBackY = vec.y + realHeight / 2 - bgMaxY;
			if (mDeltaBackY > 0) {
				mDeltaY = -mDeltaBackY;
			} else {
				mDeltaBackY = vec.y - realHeight / 2 - bgMinY;
				if (mDeltaBackY < 0) {
					mDeltaY = -mDeltaBackY;
				}
			}
			break;
			
		case ToolTipAlignType.eLeft:
			mDeltaX = -realWidth / 2;
			
			//判断Y如果大于最大值，或小于最小值，需要纠正偏移
			float mDeltaLeftY = vec.y + realHeight / 2 - bgMaxY;
			if (mDeltaLeftY > 0) {
				mDeltaY = -mDeltaLeftY;
			} else {
				mDeltaLeftY = vec.y - realHeight / 2 - bgMinY;
				if (mDeltaLeftY < 0) {
					mDeltaY = -mDeltaLeftY;
				}
			}
			break;
			
		case ToolTipAlignType.eRight:
			mDeltaX = realWidth / 2;
			//判断Y如果大于最大值，或小于最小值，需要纠正偏移
			float mDeltaRightY = vec.y + realHeight / 2 - bgMaxY;
			if (mDeltaRightY > 0) {
				mDeltaY = -mDeltaRightY;
			} else {
				mDeltaRightY = vec.y - realHeight / 2 - bgMinY;
				if (mDeltaRightY < 0) {
					mDeltaY = -mDeltaRightY;
				}
			}
			break;
			
		case ToolTipAlignType.eTop:
			// Top and bottom fix Y at half the height and correct X against the ±256 bounds
			// instead.
			mDeltaY = realHeight / 2;
			//判断X如果大于最大值，或小于最小值，需要纠正偏移
			float mDeltaTopX = vec.x + realWidth / 2 - bgMaxX;
			if (mDeltaTopX > 0) {
				mDeltaX = -mDeltaTopX;
			} else {
				mDeltaTopX = vec.x - realWidth / 2 - bgMinX;
				if (mDeltaTopX < 0) {
					mDeltaX = -mDeltaTopX;
				}
			}
			break;
			
		case ToolTipAlignType.eBottom:
			mDeltaY = -realHeight / 2;
			//判断X如果大于最大值，或小于最小值，需要纠正偏移
			float mDeltaBackX = vec.x + realWidth / 2 - bgMaxX;
			if (mDeltaBackX > 0) {
				mDeltaX = -mDeltaBackX;
			} else {
				mDeltaBackX = vec.x - realWidth / 2 - bgMinX;
				if (mDeltaBackX < 0) {
					mDeltaX = -mDeltaBackX;
				}
			}
			break;
		default:
			break;
		}
		
		// w and h are added after the corrections, so a large offset can still carry the tip past
		// the design bounds.
		objTransform.localPosition += new Vector3(mDeltaX + w, mDeltaY + h, 0);
	}

	public void ShowBackpackItemDetail(bool show, UIAtlas atlas, string iconName, string name, string detail, bool hasPrice, int price, bool costMagic, int costNum) {
		var panel = RSKPanel.AddPanelTo<CommonTooltipBackItemDetail>(backpackItemDetail, normalPanel);
		if (show) {
			panel.mAtlas = atlas;
			panel.mIconName = iconName;
			panel.mName = name;
			panel.mDetail = detail;
			panel.mHasPrice = hasPrice;
			panel.mPrice = price;
			panel.mCostMagic = costMagic;
			panel.mCost = costNum;
			panel.Show();
		} else {
			panel.UnShow();
		}
	}
	
	//危险提示
	public void ShowDangerous (bool show) {
		// SetActive is called only when the state actually changes.
		if (dangerousPanel.gameObject.activeSelf != show) {
			dangerousPanel.gameObject.SetActive(show);
		}
	}
	
	//展示金钱或者生命提示
	public void ShowToast(string str, float delay = 3.0F, bool forceCenter = false) {
		// The delay defaults to 3 seconds and is passed to the toast unchanged, together with
		// forceCenter.
		toast.Show(str, delay, forceCenter);
	}
	
	//展示进入场景动画
	public void ShowLoading(string levelName, bool closeWallAnimate = true, bool openWallAnimate = true, OnChangeSceneBefore before = null) {
		loading.Show(levelName, closeWallAnimate, openWallAnimate, before);
	}

    public void ShowInstalRuneStone(bool show, string name, string detail, UnityEngine.Object target) {
        CommonTooltipInstalRuneStone panel = RSKPanel.AddPanelTo<CommonTooltipInstalRuneStone>(instalRuneStone, normalPanel);
        if (show) {
            panel.mName = name;
            panel.mDetail = detail;
            panel.mTarget = target;
            panel.Show();
        } else {
            panel.UnShow();
        }
    }

    public void ShowGameOver(bool isShow, bool isGameOver = false) {
        GameOverUI panel = RSKPanel.AddPanelTo<GameOverUI>(gameOver, specialPanel);
        if (isShow) {
            // The panel list is cleared before showing and again after hiding, so ShowMask(false)
            // and OnBlackMaskClick find no earlier panels.
            CommonTooltipPanelBase.ClearList();
            panel.isGameOver = isGameOver;
            panel.Show();
        } else {
            panel.UnShow();
            CommonTooltipPanelBase.ClearList();
        }

    }

    public void ShowPoem(bool show) {
        CommonTooltipPoem panel = RSKPanel.AddPanelTo<CommonTooltipPoem>(poemPanel, normalPanel);
        if (show) {
            panel.Show();
        } else {
            panel.UnShow();
        }
    }

    public void ShowTurnPropView(PropUI prop) {

    }

    public void ShowTombStoneTip(bool show, int hp, int mp, EquipAttribute equip1, EquipAttribute equip2, GameObject obj) {
		CommonTooltipTombStone panel = RSKPanel.AddPanelTo<CommonTooltipTombStone>(tombStoneTip, normalPanel);
		if (show) {
			panel.mHp = hp;
			panel.mMp = mp;
			panel.mEquipAttr1 = equip1;
			panel.mEquipAttr2 = equip2;
			panel.mTombObj = obj;
			panel.Show();
		} else {
			panel.UnShow();
		}
    }

    public void ShowXbowDirection(bool show, BallistaAuxiliary xBow) {
        CommonTooltipXbowDirection panel = RSKPanel.AddPanelTo<CommonTooltipXbowDirection>(xBowDirection, normalPanel);
        if (show) {
            panel.xBow = xBow;
            panel.Show();
        } else {
            panel.UnShow();
        }
    }

	public void ShowFirstWorshipTipPanel(bool show) {
		CommonTooltipFirstWorshipPanel panel = RSKPanel.AddPanelTo<CommonTooltipFirstWorshipPanel>(firstWorshipTipPanel, normalPanel);
		if (show) {
			panel.Show();
		} else {
			panel.UnShow();
		}
	}
}
