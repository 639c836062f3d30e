/*
 * Drives the single player hero: its stats, equipment, experience, gold, gods, death and restart,
 * and its battle HUD. Awake registers the instance as the static current hero and pads the
 * equipment lists, Start loads or creates equipment and sets quest conditions, and Update
 * refreshes HP, MP, attack, armor and experience displays every frame. Combat calls from the
 * shared Actor base are overridden here to redirect hits to a puppet, add one-shot damage buffs,
 * clamp attributes and play hero-specific effects. Rounds end through the static isRoundCompleted
 * flag, which is combined with the monsters' flag before ClearRoundArgs runs the auto-work and
 * event systems.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Hero : Actor
{
    /// <summary>
    /// Signature of the callback fired by InitAttr after a non-rest attribute recalculation.
    /// </summary>
    public delegate void OnAttributeChange();
    public OnAttributeChange onHeroAttributeChange;

    /// <summary>
    /// Static, so one value is shared by all heroes. RestoreMagic adds it to every restore amount
    /// before passing the amount to the base class.
    /// </summary>
    public static int extraRestoreMagic = 0;//额外魔力恢复量，默认情况为0

    public int userHeroId;
    public HeroType heroType;
    public int exp;
    /// <summary>
    /// minExp and maxExp bound the current level's experience range. Awake, UpdateExp and
    /// LevelCheck refresh them, and GetCurExpRatio reads them to fill the experience bar.
    /// </summary>
    private int minExp;//当前等级的最小经验
    private int maxExp;//当前等级的最大经验
    public int attrPoints;//角色等级可点配属性点
    public int geniusPoints;//角色可用赋灵点
    /// <summary>
    /// AddExp ignores experience once level reaches this value.
    /// </summary>
    public int lvlMax = 10;//角色最高等级
    public int storageSlotNums;//箱子的栏位数
    public string avatarName;

    /// <summary>
    /// Multiplied by stamina in CalculateDeltaHp and when Start sets the base value for blood
    /// items.
    /// </summary>
    public int stamina2Hp;//体力到HP的换算系数
    /// <summary>
    /// GetSkillSlotUnLockNum compares the level against these ascending thresholds. Index i + 1 is
    /// the slot count unlocked at that threshold.
    /// </summary>
    public int[] skillbarUnLockLevel = { 0, 3, 7 };//技能栏逐个位置的解锁等级
    /// <summary>
    /// When false, the private PutOnEquipIfNotEquiped refuses both the help-hand slot and any
    /// equipment flagged as a double weapon.
    /// </summary>
    public bool isHelpSlotEnabled = true;//是否能装备在副手

    public List<int> baseEquipList = new List<int>();//角色本身的默认的武器列表
    public List<EquipAttribute> itemList = new List<EquipAttribute>();//背包物品列表
    /// <summary>
    /// Awake gives this list one null entry per equipment slot, like equipList. Only the main-hand
    /// and help-hand entries are swapped by SwitchEquipFromBackup and revalidated by
    /// UpdateEquipedEquips.
    /// </summary>
    public List<EquipAttribute> backupEquipList = new List<EquipAttribute>();//备用装备列表

    public ArrayList geniusList = new ArrayList();//天赋列表


    public ArrayList geniusAffixSkillList = new ArrayList();//技能树天赋附属技
    public int unlockLvl;
    public bool isGodMode = false;//角色无敌模式
    public bool isKillerMode = false;//角色秒杀模式
    public float criticalFactor;//角色的暴击系数
    public int upgradeHpFactor;//角色的每升一级增加的HP
    public string unlockDetail;//角色解锁条件描述

    /// <summary>
    /// The three god lists are emptied by RemoveGodBuff, RemoveLearnedGodBuff and RemoveGodDebuff,
    /// which each call RemoveTarget on every entry before clearing.
    /// </summary>
    public List<AffixSkillBase> godBuffSkillList = new List<AffixSkillBase>();//已选择神的加持天赋列表
    public List<AffixSkillBase> godLearnedSkillList = new List<AffixSkillBase>();//已选择神的功德天赋列表
    public List<AffixSkillBase> godDebuffSkillList = new List<AffixSkillBase>();//已选择的神的诅咒天赋列表
    /// <summary>
    /// Toggled only by SwitchEquipFromBackup. Update also reads it to choose the switch button
    /// sprite, and OnSwitchBtnClick reads it to choose which backpack button to trigger.
    /// </summary>
    public bool isUsingBackupEquip = false;//是否装备上了备用装备

    /// <summary>
    /// The three dmg buffs are added to outgoing damage by CalculateDmg and to the displayed attack
    /// by CalculateAtk. The physical buff applies to every mode that is not magic.
    /// </summary>
    public int dmgAllBuff = 0;//直接增加命中角色的所有伤害值，仅一次有效
    public int dmgPhyBuff = 0;//直接增加命中角色的物理伤害值，仅一次有效
    public int dmgMagBuff = 0;//直接增加命中角色的魔法伤害值，仅一次有效

    /// <summary>
    /// The three take-damage debuffs are added to incoming damage by TakeExtraDmg. Nothing in this
    /// class resets them.
    /// </summary>
    public int takeDmgAllDebuff = 0;//直接增加角色受到的所有伤害值，仅一次有效
    public int takeDmgPhyDeuff = 0;//直接增加角色受到的物理伤害值，仅一次有效
    public int takeDmgMagDebuff = 0;//直接增加角色受到的魔法伤害值，仅一次有效

    public static int skillCostBuff;

    public UILabel hpLabel;
    public UILabel mpLabel;
    public UISlider mpBar;

    public UILabel attackLabel;
    public UILabel armorLabel;
    public UISlider hpBar;
    public GameObject hpHighlightObj; //满血状态的高亮
    public GameObject mpHighlightObj;
	public Transform layer3;//UI的最高层
    public UISprite expBar;
    public UISprite lvlSprite;
    public UILabel tipsLabel;
    public UISprite avatarSprite;
    public BattlePageSwitchWeaponDisplay switchDisplay;
    public UIButton switchWeaponBtn;
    public UIButton bagBtn;
    public UILabel coinLabel;
    public UILabel keyLabel;
    public GameObject buffGrid;
    public GameObject debuffGrid;
    public GameObject buffIconBase;
    public GameObject settingBtn;
    public GameObject prayBtn;

    /// <summary>
    /// Exposed through PrayCounts. OnHintButtonClick increments it after each successful prayer,
    /// which raises the next prayer's cost.
    /// </summary>
    private int mPrayCount = 0;//祈祷次数
    public HeroPassiveSkillAttribute passiveSkill;//角色特殊技能
    /// <summary>
    /// Wraps after exceeding CommonMacro.INT_60. Update runs the event system on the frame it
    /// equals that constant.
    /// </summary>
    public int heroFrameCount = 0;//帧数计数用
    public bool isCanUpgrade = true;
    public GameObject battleLayer3;//battle scene's battle layer 3

	/// <summary>
	/// Read through ReliveTokenNum. HasUsedReliveToken reports true while it is above 1.
	/// </summary>
	protected int reliveTokenCoin = 2;

    /// <summary>
    /// Static flag shared with the round logic. BeAttackedWork, CheckRoundEnd and
    /// ClearRoundArgsStart set it, and ClearRoundArgs waits for it together with
    /// MonsterBase.isRoundCompleted.
    /// </summary>
    public static bool isRoundCompleted = true;

    public int ReliveTokenNum
	{
		get
		{
			return this.reliveTokenCoin;
		}
	}
	public bool HasUsedReliveToken()
	{
		return this.reliveTokenCoin > 1;
	}
    public int MinExp
    {
        get
        {
            return minExp;
        }
    }
    public int MaxExp
    {
        get
        {
            return maxExp;
        }
    }

    /// <summary>
    /// Reads the mf extension attribute from the final (post-equipment) attributes.
    /// </summary>
    public int MF
    {
        get
        {
            return finalAttr.extAttr.mf;
        }
    }

    public int PrayCounts
    {
        get
        {
            return mPrayCount;
        }
        set
        {
            mPrayCount = value;
        }
    }

    #region Cur Hero
    //静态变量curHero：全局唯一的英雄
	public static Hero curHero = null;
	/// <summary>
	/// Called from Awake, so the most recently awoken hero replaces any earlier one. Static helpers
	/// such as FlushArmor, Restart and ForceQuit dereference the result without a null check.
	/// </summary>
	public static void InitCurHero(Hero hero)
	{
		curHero = hero;
	}

	public static Hero GetCurHero()
	{
		if(curHero == null)
		{
			return null;
		}
		
		return curHero;
	}

	/// <summary>
	/// After this call, GetCurHero returns null, and ClearRoundArgsStart treats the round as
	/// completed.
	/// </summary>
	public static void UninitCurHero()
	{
		curHero = null;
	}
	#endregion
    /// <summary>
    /// Swaps both hands with the backup pair, so calling it twice restores the original weapons.
    /// The current weapons are taken off before the backup ones are put on, and a backup weapon
    /// whose requirements are not met stays in the hand slot without being put on. Asking for the
    /// state already in effect does nothing. For example, with useBackup true while a sword is in
    /// hand and a bow is in backup, the bow moves to the main hand and the sword moves to the
    /// backup list.
    /// </summary>
    public void SwitchEquipFromBackup(bool useBackup)
    {
        if (useBackup == isUsingBackupEquip)
        {
            return;
        }
        EquipAttribute curMainHand = equipList[(int)EquipSlot.eMainHand];
        EquipAttribute curHelpHand = equipList[(int)EquipSlot.eHelpHand];

        EquipAttribute backupMainHand = backupEquipList[(int)EquipSlot.eMainHand];
        EquipAttribute backupHelpHand = backupEquipList[(int)EquipSlot.eHelpHand];

        equipList[(int)EquipSlot.eMainHand] = backupMainHand;
        equipList[(int)EquipSlot.eHelpHand] = backupHelpHand;

        if (curMainHand != null)
        {
            curMainHand.GetOff(true, false);
        }
        if (curHelpHand != null)
        {
            curHelpHand.GetOff(true, false);
        }

        backupEquipList[(int)EquipSlot.eMainHand] = curMainHand;
        backupEquipList[(int)EquipSlot.eHelpHand] = curHelpHand;

        if (backupMainHand != null && backupMainHand.IsfitRequire(this))
        {
            backupMainHand.PutOn(true, false);
        }
        if (backupHelpHand != null && backupHelpHand.IsfitRequire(this))
        {
            backupHelpHand.PutOn(true, false);
        }

        // Flips the flag. Because of the early return above, the flag then equals useBackup.
        if (isUsingBackupEquip)
        {
            isUsingBackupEquip = false;
        }
        else
        {
            isUsingBackupEquip = true;
        }

        switchDisplay.Show(equipList[(int)EquipSlot.eMainHand]);

        // The help hand may now hold a different item, so the two-offensive flag that ClampAttr
        // relies on must be recomputed.
        CheckIsTwoOffensiveEquips();
    }
    protected override void Awake()
    {
        // Hides the template buff icon, which is presumably cloned for each active buff.
        buffIconBase.SetActive(false);
  
        InitCurHero(this);

        isExistForever = true; //设置角色持久化
        // Fills one null entry per slot up to EquipSlot.eEquipSlotCount in both lists, so every
        // later access such as equipList[(int)EquipSlot.eHelpHand] is in range even before
        // anything is equipped.
        for (int i = 0; i < (int)EquipSlot.eEquipSlotCount; ++i)
        {
            equipList.Add(null);
            backupEquipList.Add(null);
        }

        HeroDatabase.GetActiveHero(GameData.jalravikId);

        base.Awake();

		// Reads the experience bounds after base.Awake, using whatever level holds at that point.
		minExp = HeroDatabase.GetHeroMinExpByLevel(level);
		maxExp = HeroDatabase.GetHeroMaxExpByLevel(level);

		// The tutorial adds 10 to both base and max damage, so the bonus survives in both
		// attribute sets.
		if(GameData.curSceneType == SceneType.eTutorial)
        {
            baseAttr.damage += 10;
            maxAttr.damage += 10;
		}

        // Applies the rate caps in ClampAttr to the final attributes before the skill UIs are
        // initialised.
        finalAttr = (ActorAttribute)ClampAttr(finalAttr);

        SkillUI.InitSkillUI();
        PassiveSkillUI.CheckPassiveSkill();
    }

    /// <summary>
    /// Scans the thresholds from highest to lowest and returns the count for the first one the
    /// level reaches. With thresholds {0, 3, 7} and level 5, index 2 fails (5 &lt; 7) and index 1
    /// passes, so 2 slots are unlocked. A level below every threshold still yields 1.
    /// </summary>
    public int GetSkillSlotUnLockNum()
    {
        for (int index = (skillbarUnLockLevel.Length - 1); index >= 0; index--)
        {
            if (level >= skillbarUnLockLevel[index])
            {
                return index + 1;
            }
        }

        return 1;
    }

    //更新状态
    public override void CheckState()
    {
        // God mode overrides whatever state the base check produced. Only a death that survives
        // this override triggers AltarAuxiliary.Relive.
        base.CheckState();

        if(isGodMode)
        {
            state = ActorState.eAlive;
        }

        if (state == ActorState.eDied)
        {
            AltarAuxiliary.Relive();
        }
    }

    protected override void Start()
    {
        // Reuses an existing HelpBehavior on the object, adds one otherwise, and registers it as
        // the shared instance that ClearRoundArgsStart later stops the timer on.
        HelpBehavior currentBehavior = gameObject.GetComponent<HelpBehavior>();
        if(currentBehavior == null)
        {
            currentBehavior = gameObject.AddComponent<HelpBehavior>();
        }
        HelpBehavior.SetInstance(currentBehavior);

        base.Start();

		// On a new game, deep-clones each default equipment entry for this hero id. Magic weapons
		// get fire as their element. Each clone is equipped if a slot accepts it, otherwise it is
		// stored in the backpack if there is a free (null) entry. If the backpack is full, the
		// clone is dropped.
		if(GameData.isNewGame)
        {
            HeroAttrClone heroAttr = HeroAttrClone.GetHeroById(id);
            for (int index = 0; index < heroAttr.baseEquipList.Count; index++)
            {
                EquipAttribute equip = (EquipAttribute)GameData.equipBaseMap[heroAttr.baseEquipList[index]].DeepClone();
                if (equip.attackMode == AttackMode.eMagicAttack)
                {
                    equip.magicType = MagicType.eFire;
                }
                if (GetCurHero().PutOnEquipIfNotEquiped(equip))
                {
					continue;
				}
                if (itemList.Contains(null))
                {
                    int id = EquipDatabase.AddEquip(userHeroId, equip);
                    equip.userEquipId = id;
                    equip.owner = this;
                    PickUpEquip(equip);
                }
            }

        }
        // Any scene other than the tutorial loads saved hero data when continuing, or gives
        // default skills and clears the stash on a new game. The tutorial only gives default
        // skills.
        switch (GameData.curSceneType)
        {
            default:

                if (!GameData.isNewGame)
                {
                    Singleton<GameSaveManager>.GetInstance().HeroDataInit();
                }
                else
                {
                    SkillUI.CheckDefaultSkill();
                    ResetStash();
                }

                break;

            case SceneType.eTutorial:

                SkillUI.CheckDefaultSkill();

                break;
        }
        avatarSprite.spriteName = avatarName;

        // Clears all five hero quest conditions first, then sets only the conditions matching
        // heroType. Types other than the three listed leave all five false.
        GameData.SetCondState(QuestEventCondType.eHeroAdventurer, false);
        GameData.SetCondState(QuestEventCondType.eHeroWitch, false);
        GameData.SetCondState(QuestEventCondType.eHeroVampire, false);
        GameData.SetCondState(QuestEventCondType.eHeroAdventurerOrVampire, false);
        GameData.SetCondState(QuestEventCondType.eHeroAdventurerOrWitchOrVampire, false);
        switch (heroType)
        {
            case HeroType.eAdventurer:
                GameData.SetCondState(QuestEventCondType.eHeroAdventurer, true);
                GameData.SetCondState(QuestEventCondType.eHeroAdventurerOrVampire, true);
                GameData.SetCondState(QuestEventCondType.eHeroAdventurerOrWitchOrVampire, true);
                break;
            case HeroType.eWitch:
                GameData.SetCondState(QuestEventCondType.eHeroWitch, true);
                GameData.SetCondState(QuestEventCondType.eHeroAdventurerOrWitchOrVampire, true);
                break;
            case HeroType.eVampire:
                GameData.SetCondState(QuestEventCondType.eHeroVampire, true);
                GameData.SetCondState(QuestEventCondType.eHeroAdventurerOrVampire, true);
                GameData.SetCondState(QuestEventCondType.eHeroAdventurerOrWitchOrVampire, true);
                break;
        }

        RuneStoneManager.CheckIsHasRuneStone();

        // isInit becomes true only after Reappear, when the rest of Start's setup has already run.
        Reappear();
        isInit = true;

        BloodItem.SetBaseVal(finalAttr.stamina * GetStamina2Hp());

        // Props bought in the shop are added once here. The list is then nulled so a later Start
        // does not add them again.
        if(CommonUtils.IsListValid(GameData.propListInShop))
        {
            foreach(var prop in GameData.propListInShop)
            {
                PropUIManager.AddProp(prop, 0);
            }
        }
        GameData.propListInShop = null;

        // A pending conquer type from the shop is applied once and reset to eUnknow.
        if(GameData.conquerInShop != ConquerType.eUnknow)
        {
            ConquerFactory.InitByType(GameData.conquerInShop);
            GameData.conquerInShop = ConquerType.eUnknow;
        }

        // A new game starts with full HP and magic after all equipment and props have been
        // applied.
        if (GameData.isNewGame)
        {
            RestoreAllMagic();
            RestoreAllHp();
        }        
    }

    public override void Reappear()
    {
        base.Reappear();
        if (!isFirstAppeard)
        {
            isFirstAppeard = true;
        }
    }

    protected override void Update()
	{
        // Counter runs from 1 up to INT_60 + 1, then wraps. The event system call at the end of
        // Update fires when it equals INT_60.
        if (heroFrameCount > CommonMacro.INT_60)
        {
            heroFrameCount = 0;
        }
        heroFrameCount++;

        // God mode refills HP and MP every frame and forces the alive state before CheckState
        // runs.
        if (isGodMode)
        {
            finalAttr.hp = maxAttr.GetFullHp();
            finalAttr.magic = maxAttr.GetFullMp();
            MagicBltUI.IncreaseValToMax();
            state = ActorState.eAlive;
        }
        CheckState(); //检查角色的运行状态
        // A death in the sub-arena after paying the deposit is undone: the hero is revived with a
        // call to RestoreHp(1) and sent back to the main scene. The old scene is deactivated
        // before the change and the new one activated after it.
        if (state == ActorState.eDied && GameData.curSceneType == SceneType.eSubArena && ArenaScene.IsPayDeposit())
        {
            state = ActorState.eAlive;
            RestoreHp(1);
            GameData.curScene.SetActive(false);
            GameData.ChangeScene(SceneType.eMain);
            GameData.curScene.SetActive(true);
        }
        base.Update();

        string atkStr;
        // With an offensive item in the help hand, the label shows main-hand and help-hand maximum
        // attack separated by a slash, for example "12/7". Otherwise it shows only the main-hand
        // value.
        EquipAttribute subEquip = equipList[(int)EquipSlot.eHelpHand];
        if (subEquip != null && subEquip.type == EquipType.eOffensive)
        {
            atkStr = string.Format("{0}/{1}", CalculateAtk(EquipSlot.eMainHand, true), CalculateAtk(EquipSlot.eHelpHand, true));
        }
        else
        {
            atkStr = CalculateAtk(EquipSlot.eMainHand, true).ToString();
        }

        attackLabel.text = atkStr;


        string newHpStr = finalAttr.hp.ToString();
        // The HP bar is recomputed only when the label text changes. A change in full HP with
        // unchanged current HP therefore leaves the bar as it was, unlike the MP bar below, which
        // is set every frame.
        if(hpLabel.text != newHpStr)
        {
            hpLabel.text = newHpStr;
            hpBar.value = 1.0f * finalAttr.hp / maxAttr.GetFullHp();
        }

        hpHighlightObj.SetActive(hpBar.value >= 1f);
        mpHighlightObj.SetActive(mpBar.value >= 1f);

        string newArmorStr = curArmor.ToString();
        if(armorLabel.text != newArmorStr)
        {
            armorLabel.text = newArmorStr;
        }

        coinLabel.text = GameData.userProperty.goldCoins.ToString();
        keyLabel.text = GameData.userKeys.ToString();

        mpLabel.text = finalAttr.magic.ToString();
        mpBar.value = 1.0f * finalAttr.magic / maxAttr.GetFullMp();

        // The level badge sprite name is built from the level number, so a sprite must exist for
        // every reachable level.
        lvlSprite.spriteName = "lv_bg_back_" + level;

        expBar.fillAmount = GetCurExpRatio();

        switchWeaponBtn.normalSprite = (isUsingBackupEquip == true)
            ? "shift_btn_2_addtive"
            : "shift_btn_1_addtive";

        

        prayBtn.SetActive(!(GodAttribute.curGod == null));


        DisplayHeroTips();

        //HP小于30%,主角红光全屏闪烁效果
        AudioBackgroundMusic bg = Singleton2Mono<AudioManager>.GetInstance().GetHeartBg();
        // The heartbeat music is silenced on death, and otherwise plays at full volume with the
        // danger tooltip only while HP is at or below 30 percent.
        if (state == ActorState.eDied)
        {
            if (bg != null)
            {
                bg.originVolume = 0f;
            }
        }
        else
        {
            if (HpRate <= 0.3f)
            {
                CommonTooltip.Instance.ShowDangerous(true);
                if (bg != null)
                {
                    bg.originVolume = 1f;
                }
            }
            else
            {
                CommonTooltip.Instance.ShowDangerous(false);
                if (bg != null)
                {
                    bg.originVolume = 0f;
                }
            }
        }
        if (heroFrameCount == CommonMacro.INT_60)
        {
            GameData.EventWork();//事件系统
        }
    }

    /// <summary>
    /// On death, pending events are cleared, HP is pinned to 0 and the stash is wiped, so a dead
    /// run cannot be resumed from the stash. All masks are opened except in boss battles, and every
    /// active mask grid is opened individually in either case. The shop panels are flagged for
    /// refresh.
    /// </summary>
    public override void OnActorDied()
    {
        base.OnActorDied();
        Singleton2Mono<EventDispatcher>.GetInstance().ClearEventList();
        finalAttr.hp = 0;
        if (!GameData.isBossBattle)
        {
            MaskControl.instance.OpenAllMask();
        }
        for (int i = 0; i < GameData.maskList.Count; i++)
        {
            MaskGrid maskItem = GameData.maskList[i];
            if (maskItem.gameObject.activeSelf){
                maskItem.OnlyOpenGrid();
            }
        }

        ResetStash();

        CommonTooltip.Instance.ShowGameOver(true);
        BackpackEquipShopPanel.SetRefresh(true);
        BackpackPropShopPanel.SetRefresh(true);

    }

    /// <summary>
    /// Records the end time, hero name, final level and floor into the run statistics.
    /// </summary>
    protected void SetStatistics()
    {
        DataStatistics.data.endTime = System.DateTime.Now.ToString();
        DataStatistics.data.avatarName = actorName;
        DataStatistics.data.finalLvl = level;
        DataStatistics.data.finalFloor = GameData.GetCurrentLevel();
    }
    /// <summary>
    /// Clears level-scoped affixes, then returns to level 1 with 0 experience. It copies only hp,
    /// strength, dex, intelligence and stamina back from the heroBaseList entry with the same id,
    /// and other base attributes keep their values. If no entry matches, the base stats are left
    /// unchanged.
    /// </summary>
    private void ResetHeroData()
    {
        DataFactory.Reset();
        ClearByLevel();
        level = 1;
        exp = 0;
        for (int index = 0; index < GameData.heroBaseList.Count; index++)
        {
            HeroAttrClone item = GameData.heroBaseList[index];
            if (item.id == id)
            {
                baseAttr.hp = item.baseAttr.hp;
                baseAttr.strength = item.baseAttr.strength;
                baseAttr.dex = item.baseAttr.dex;
                baseAttr.intelligence = item.baseAttr.intelligence;
                baseAttr.stamina = item.baseAttr.stamina;
                break;
            }
        }
        attrPoints = 0;
        geniusPoints = 0;

        UserPlayInfoAttribute.UpdateCurrentLvl(GameData.jalravikId, 0);
        DataStatistics.Reset();
        DataFactory.ClearHeroAllInfo();

        GameData.RemoveAutoWork(this);
    }

    /// <summary>
    /// Runs its work inside the scene-reset callback, in this order: the optional callback, the
    /// died floor, the death gift, then the statistics entry. SaveDieGift must run before
    /// ResetHeroData because it reads the equipped items and full HP and MP. The reset, stash
    /// clear, affix removal and cloud save follow, and InitHero runs last.
    /// </summary>
    public void DoHeroDied(OnChangeSceneBefore before = null)
    {
        Loading.ResetScene(false, delegate ()
        {
            if (before != null)
            {
                before();
            }
            PlayerPrefs.SetInt("diedLevel", GameData.GetCurrentLevel());
            SaveDieGift();
            LevelInfo levelInfo = new LevelInfo();
            levelInfo.levelIndex = GameData.GetCurrentLevel();
            levelInfo.heroLevel = level;
            DataStatistics.data.levelInfo.Add(levelInfo);
            ResetHeroData();
            ResetStash();
            RemoveAllAffix();
            Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
            InitHero();
        });
    }

    /// <summary>
    /// Reads the file at path, packs a directory, a file name built from the outer IP and a
    /// timestamp, and the file text into a JSON object, and posts it as the request body. The
    /// coroutine logs the response text or the error.
    /// </summary>
    protected IEnumerator WWWTest(string path)
    {
        byte[] data = System.IO.File.ReadAllBytes(path);
        System.Net.Json.JsonObjectCollection root = new System.Net.Json.JsonObjectCollection();
        root.Add(new System.Net.Json.JsonStringValue("dir_path", "/testing"));
        root.Add(new System.Net.Json.JsonStringValue("file_name", "DataStatistics_" + DataStatistics.total.outerIp + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"));
        root.Add(new System.Net.Json.JsonStringValue("file_data", System.Text.Encoding.Default.GetString(data)));
        byte[] form = System.Text.Encoding.UTF8.GetBytes(root.ToString());
        WWW test = new WWW("203.0.113.10:8008/file/file_add/2/runekeeper", form);

        yield return test;
        if (test.error == null)
        {
            Debug.Log(test.text);
        }
        else
        {
            Debug.Log(test.error);
        }
        yield return 0;
    }

    /// <summary>
    /// The main-hand weapon's attack range sets rangeMode before the base class initialises
    /// equipment. An empty main hand keeps the previous rangeMode.
    /// </summary>
    protected override void InitEquip()
    {
        EquipAttribute equip = equipList[(int)EquipSlot.eMainHand];
        if (equip != null)
        {
            rangeMode = equip.attackRange;
        }
        base.InitEquip();
    }
    /// <summary>
    /// Updates the child labels of the "hero_info" object by name: level, HP (also resyncing the HP
    /// bar) and MP. Children with other names or without a UILabel are left unchanged, and nothing
    /// happens if the object is missing.
    /// </summary>
    protected void UpdateBaseInfo()
    {
        GameObject heroInfo = GameObject.Find("hero_info");
        if (heroInfo != null && heroInfo.transform != null)
        {
            foreach (Transform child in heroInfo.transform)
            {
                GameObject childGo = null;
                string newInfo = null;
                if (child != null && child.gameObject != null)
                {
                    childGo = child.gameObject;
                }
                if (childGo != null)
                {
                    if (childGo.name == "hero_lvl")
                    {
                        newInfo = level.ToString();
                    }
                    if (childGo.name == "hero_hp")
                    {
                        newInfo = finalAttr.hp.ToString();
                        hpBar.value = 1.0f * finalAttr.hp / maxAttr.GetFullHp();
                    }
                    if (childGo.name == "hero_mp")
                    {
                        newInfo = finalAttr.magic.ToString();
                    }
                    UILabel label = childGo.GetComponent<UILabel>();
                    if (label != null && newInfo != null)
                    {
                        label.text = newInfo;
                    }
                }
            }
        }
    }
    //重置角色属性
    public override void InitAttr(bool isRest, bool isInitEquip, bool isInitBase = false)
    {
        // Base damage rises by 1 for every 5 levels through integer division. Level 1 to 5 gives
        // 1, level 6 to 10 gives 2, and level 11 gives 3.
        baseAttr.damage = 1 + ((level - 1) / 5);
        baseAttr = (ActorAttribute)ClampAttr(baseAttr);
        // Dex and intelligence rates are pushed onto the base attributes only when isInitBase is
        // true. Calling this repeatedly with true without matching PopDexAttr and PopIntelAttr
        // calls adds them again each time.
        if (isInitBase)
        {
            PushDexAttr();
            PushIntelAttr();
        }
		
        base.InitAttr(isRest, isInitEquip);
		
        // After the base recalculation, the final attributes are clamped and the HUD is refreshed.
        // Equipment validity is then rechecked, because new stats may now meet or fail item
        // requirements.
        finalAttr = (ActorAttribute)ClampAttr(finalAttr);

        UpdateBaseInfo();
        UpdateEquipedEquips();
        
        // Rest recalculations do not notify listeners.
        if(onHeroAttributeChange != null && !isRest)
        {
            onHeroAttributeChange();
        }

        //下面判断是否需要解锁体魄成就
        if(maxAttr.hp >= 400)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH33);
        }

        //下面判断是否需要解锁魔法成就
        if(maxAttr.magic >= 20)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH34);
        }

        //下面判断是否需要解锁大满贯成就
        if (maxAttr.dex >= 5
            && maxAttr.stamina >= 5
            && maxAttr.strength >= 5
            && maxAttr.intelligence >= 5)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH76);
        }

    }

    /// <summary>
    /// An offensive item in the help hand makes the hero a two-weapon attacker. ClampAttr compares
    /// this flag with isPreTwoOffensiveEquips to apply its hit-rate adjustment once per change.
    /// </summary>
    public override void CheckIsTwoOffensiveEquips()
    {
        EquipAttribute subEquip = equipList[(int)EquipSlot.eHelpHand];
        if (subEquip != null && subEquip.type == EquipType.eOffensive)
        {
            isTwoOffensiveEquips = true;
        }
        else
        {
            isTwoOffensiveEquips = false;
        }
    }

    /// <summary>
    /// Modifies attr in place and returns the same object. When the two-offensive flag has changed
    /// since the last clamp, the adjustment is applied once: hit rate loses 0.25 and help-hand hit
    /// rate loses 0.2 when entering two-weapon mode, and both gain back when leaving it. The stored
    /// flag is then updated so a repeat call does not apply it again. Rates are then capped (hit
    /// 0.95, help-hand 0.85, resist and block 0.95, dodge 1), hp is capped at 999 and magic at 25,
    /// and the listed rates are floored at 0.
    /// </summary>
    public BaseAttribute ClampAttr(BaseAttribute attr)
    {

        float maxHitRate = 0.95f;
        float maxAttackMinDmgRateWithTwoOffensiveEquips = 0.85f;
        if (isTwoOffensiveEquips && isPreTwoOffensiveEquips != isTwoOffensiveEquips)
        {
            attr.extAttr.hitRate = attr.extAttr.hitRate - 0.25f; //减去命中率加成值
            attr.extAttr.helpHandHitRate = attr.extAttr.helpHandHitRate - 0.2f; //减去副手命中率加成值
            isPreTwoOffensiveEquips = isTwoOffensiveEquips;
        }
        else if (!isTwoOffensiveEquips && isPreTwoOffensiveEquips != isTwoOffensiveEquips)
        {
            attr.extAttr.hitRate = attr.extAttr.hitRate + 0.25f; //加上命中率加成值
            attr.extAttr.helpHandHitRate = attr.extAttr.helpHandHitRate + 0.2f; //加上副手命中率加成值
            isPreTwoOffensiveEquips = isTwoOffensiveEquips;
        }
        CommonUtils.ClampMaximum2Float(ref attr.extAttr.hitRate, maxHitRate);
        CommonUtils.ClampMaximum2Float(ref attr.extAttr.helpHandHitRate, maxAttackMinDmgRateWithTwoOffensiveEquips);
        CommonUtils.ClampMaximum2Float(ref attr.extAttr.resistRate, 0.95f);
        CommonUtils.ClampMaximum2Float(ref attr.extAttr.blkRate, 0.95f);
        CommonUtils.ClampMaximum2Float(ref attr.extAttr.dodgeRate, 1f);

        CommonUtils.ClampMaximum2Int(ref attr.hp, 999);
        CommonUtils.ClampMaximum2Int(ref attr.magic, 25);

        CommonUtils.ClampMinimum2Float(ref attr.extAttr.hpRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.strengthRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.mpRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.dexRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.staminaRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.intelligenceRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.dodgeRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.blkRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.criticalAtkRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.atkRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.armorRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.mgRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.resistRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.coinRate, 0f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.helpHandHitRate, 0f);
        return attr;
    }

    /// <summary>
    /// After the base attack, a surviving target may be stunned for 3 rounds at no magic cost, with
    /// the chance set by stunRate. With the ejection buff (set by SetAttackMode for wands), 30
    /// percent of attacks also bounce to other monsters. The result is the base attack's end-game
    /// flag.
    /// </summary>
    public override bool Attack(Actor target, bool withAttackAni = true)
    {
        bool isEndGame = base.Attack(target);
        if (target.state != ActorState.eDied)
        {
            if (CommonUtils.CheckRate(finalAttr.extAttr.stunRate))
            {
                SkillBaseAttribute attr = new SkillBaseAttribute();
                attr.mpCost = 0;
                attr.round = 3;
                HeroStunSkill skill = new HeroStunSkill();
                skill.isRoot = true;
                skill.isSetReleaseState = false;
                skill.SetSkillAttr(attr);
                skill.SetOwner(this);
                skill.SetTarget(target);
            }
        }

        if (IsHasBuffState(ActorBuffState.eEjection))
        {
            if (CommonUtils.CheckRate(0.3f))
            {
                Ejection(target);
            }
        }        
        return isEndGame;
    }
    /// <summary>
    /// 将本次攻击弹射到其他可见的怪物身上
    /// </summary>
    /// <param name="target"></param>
    public void Ejection(Actor target)
    {
        // The target is cast to Monster, and bouncing happens only if another available monster
        // remains. Up to two extra monsters are picked at random without repeats, so
        // ejectionMonsterList holds at most 3 entries, the first being the original target. The
        // two bounce damages are the main-hand damage divided by 2 and by 4, floored, with a
        // minimum of 1. For example, 9 damage gives bounces of 4 and 2.
        List<Monster> curVisibleMonsterList = GameData.GetAvailableMonsterList();
        curVisibleMonsterList.Remove((Monster)target);
        if (curVisibleMonsterList.Count > 0)
        {
            List<Monster> ejectionMonsterList = new List<Monster>();
            List<int> ejectionDmgList = new List<int>();
            ejectionMonsterList.Add((Monster)target);

            int atkDmg = GetFinalDmg(EquipSlot.eMainHand);
            for (int time = 1; time <= 2; time++)
            {
                float rate = time * 2f;
                int dmg = Mathf.FloorToInt(atkDmg / rate);
                CommonUtils.ClampMinimum2Int(ref dmg, 1);
                ejectionDmgList.Add(dmg);
            }
            while (curVisibleMonsterList.Count > 0)
            {
                int randomIndex = Random.Range(0, curVisibleMonsterList.Count);
                Monster monsterItem = curVisibleMonsterList[randomIndex];
                ejectionMonsterList.Add(monsterItem);
                curVisibleMonsterList.Remove(monsterItem);
                if (curVisibleMonsterList.Count <= 0 || ejectionMonsterList.Count >= 3)
                {
                    break;
                }
            }
            SkillFxManager.ShowForceStaffFx(ejectionMonsterList, ejectionDmgList);
        }
    }

    //受到物理攻击
    public override bool BeAttackedWork(Actor enemy, EquipSlot attackHand, bool isBeatBack = true)
    {
        // When a puppet exists, the first entry of puppetList takes the hit with 0 damage, using
        // magical or physical handling to match the attacker's mode for this hand. The hero's
        // round is marked complete and one pending attacker is counted off. A null puppet falls
        // back to the hero, and a dead attacker returns true at once.
        bool isEndGame = false;
        if (GameData.puppetList.Count > 0)
        {
            isRoundCompleted = true;
            Actor puppet = (Actor)GameData.puppetList[0];
            if(puppet == null)
            {
                return base.BeAttackedWork(enemy, attackHand);
            }
            if (enemy.state == ActorState.eDied)
            {
                return true;
            }
            enemy.SetAttackMode(attackHand);
            if (attackActorCount > 0)
            {
                attackActorCount--;
            }
            if (enemy.attackMode == AttackMode.eMagicAttack) //受到魔法攻击
            {
                isEndGame = puppet.BeMagicalAttacked(enemy, 0, MagicType.eUnknow, attackHand, false, true);
            }
            else //受到物理攻击
            {
                isEndGame = puppet.BePhysicalAttacked(enemy, 0, attackHand, false, true);
            }
        }
        else
        {
            isEndGame = base.BeAttackedWork(enemy, attackHand);
        }
        // Runs on both the puppet and the normal path, so the hero's round flag is re-evaluated
        // after every hit.
        CheckRoundEnd();
        return isEndGame;
    }

    /// <summary>
    /// After the base check, a living hero with HeroLifeRestoreByBeAttackedSkill enabled gets
    /// another chance, at that skill's triggerRate, to set isDmg2Hp.
    /// </summary>
    public override void CheckDmg2Hp()
    {
        base.CheckDmg2Hp();
        if (state != ActorState.eDied)
        {
            if (HeroLifeRestoreByBeAttackedSkill.isEnable && CommonUtils.CheckRate(HeroLifeRestoreByBeAttackedSkill.triggerRate))
            {
                isDmg2Hp = true;
            }
        }
    }

    /// <summary>
    /// 英雄额外增加的 伤害值
    /// </summary>
    public override int TakeExtraDmg(AttackMode attackMode, int dmg)
    {
        // The all-damage debuff always applies. The physical and magic debuffs apply only for
        // their own attack mode, so other modes get only the all-damage part. For example, 10
        // physical damage with debuffs 2 (all) and 3 (physical) becomes 15.
        dmg += takeDmgAllDebuff;
        if (attackMode == AttackMode.ePhysicalAttack)
        {
            dmg += takeDmgPhyDeuff;
        }
        if (attackMode == AttackMode.eMagicAttack)
        {
            dmg += takeDmgMagDebuff;
        }

        return dmg;
    }

    //被魔法攻击
    public override bool BeMagicalAttacked(Actor enemy, int dmg, MagicType type, EquipSlot attackHand, bool isBeatBack = false, bool needSound = true)
    {
        // Redirects to the first puppet like BeAttackedWork, but keeps the given damage. Without a
        // puppet, a monster attacker is recorded as the potential killer before the hero takes the
        // hit.
        bool isEndGame = false;
        if (GameData.puppetList.Count > 0)
        {
            Actor puppet = (Actor)GameData.puppetList[0];
            if (puppet == null)
            {
                return base.BeMagicalAttacked(enemy, dmg, type, attackHand, false, true);
            }
            isEndGame = puppet.BeMagicalAttacked(enemy, dmg, type, attackHand, false, true);
        }
        else
        {
            Monster monster = enemy as Monster;
            if (monster != null)
            {
                GameData.SetHeroDieByMonster(monster.avatarComponent.atlas, monster.avatarComponent.spriteName, monster);
            }
            isEndGame = base.BeMagicalAttacked(enemy, dmg, type, attackHand, false, true);
        }
        return isEndGame;
    }

    //被物理攻击
    public override bool BePhysicalAttacked(Actor enemy, int dmg, EquipSlot attackHand, bool isBeatBack = false, bool needSound = true)
    {
        // Same redirection and killer recording as BeMagicalAttacked, for physical hits.
        bool isEndGame = false;
        if (GameData.puppetList.Count > 0)
        {
            Actor puppet = (Actor)GameData.puppetList[0];
            if (puppet == null)
            {
                return base.BePhysicalAttacked(enemy, dmg, attackHand, false, true);
            }
            isEndGame = puppet.BePhysicalAttacked(enemy, dmg, attackHand, false, true);
        }
        else
        {
            Monster monster = enemy as Monster;
            if (monster != null)
            {
                GameData.SetHeroDieByMonster(monster.avatarComponent.atlas, monster.avatarComponent.spriteName, monster);
            }
            isEndGame = base.BePhysicalAttacked(enemy, dmg, attackHand, false, true);
        }
        return isEndGame;
    }

    public override void AttackStatus(BeAttackStatusType status, Actor actor, Actor enemy, int dmg, float mgRate, bool needSound, MagicType magicType)
    {
        // The base receives this hero as the actor regardless of the actor argument.
        base.AttackStatus(status, this, enemy, dmg, mgRate, needSound, magicType);

        switch (status)
        {
            case BeAttackStatusType.ePhysicalHit:
                
                DebugInfo.SetLoseInfo("Hero Lose:" + dmg +", MG :"+mgRate, true);
                if(enemy == null)
                {
                    SkillFxManager.HeroBeAttacked(MagicType.eUnknow);
                }
                else
                {
                    SkillFxManager.HeroBeAttacked(enemy.magicType);
                }
                break;
            case BeAttackStatusType.eMagicalHit:
                DebugInfo.SetLoseInfo("Hero Lose:" + dmg + ", Magic Attack", true);
                if (enemy == null)
                {
                    SkillFxManager.HeroBeAttacked(MagicType.eUnknow);
                }
                else
                {
                    SkillFxManager.HeroBeAttacked(enemy.magicType);
                }
                break;
            case BeAttackStatusType.eDodge:
                DebugInfo.SetLoseInfo("Hero Dodge", true);
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackHeroMiss();
                SkillFxManager.BeMissFx(true);
                break;
            case BeAttackStatusType.eBlock:
                DebugInfo.SetLoseInfo("Hero Block", true);
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();
                SkillFxManager.BeBlockFx(true);
                break;
            case BeAttackStatusType.eImmune:
                DebugInfo.SetLoseInfo("Hero Immuned", true);
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();
                SkillFxManager.BeBlockFx(true);
                break;
            case BeAttackStatusType.eArmor:
                // The armor-hit number is shown at the armor label's position, converted from its
                // parent's space into battleLayer3's local space, in white, and marked critical
                // only when the attacker's final attributes are critical.
                Vector3 pos = GetCurHero().battleLayer3.transform.InverseTransformPoint(armorLabel.transform.parent.TransformPoint(armorLabel.transform.localPosition));
                bool isCristal = false;
                if (enemy != null)
                {
                    isCristal = enemy.FinalAttr.isCritical;
                }
                infoQueue.Enqueue(new InfoShowObject(pos, dmg.ToString(), Color.white, false, isCristal));
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackShield();
                break;
        }
    }

	/// <summary>
	/// LevelManager.CalculateLevel reports whether the level changed. Only then are user data saved
	/// and the level's experience bounds refreshed.
	/// </summary>
	protected void UpdateExp()
    {
        if (LevelManager.CalculateLevel())
        {
            Debug.Log("Hero Upgrade,Level is " + level.ToString());
            GameData.userProperty.UpdateDataToDb();
            minExp = HeroDatabase.GetHeroMinExpByLevel(level);
            maxExp = HeroDatabase.GetHeroMaxExpByLevel(level);
        }
	}
    /// <summary>
    /// Ignores non-positive amounts, gains while upgrades are disabled, and gains at or above
    /// lvlMax. Gains are scaled by 1 + expRate and rounded up. For example, 10 experience with
    /// expRate 0.15 gives ceil(11.5) = 12.
    /// </summary>
    public void AddExp(int exp)
    {
        if (!isCanUpgrade)
        {
            return;
        }
        if(level >= lvlMax)
        {
            return;
        }
        if (exp > 0)
        {
            this.exp += Mathf.CeilToInt(exp * (1f + finalAttr.extAttr.expRate));
        }
        else
        {
            return;
        }
		
        Debug.Log("Exp = " + this.exp.ToString());
        UpdateExp();
    }

    /// <summary>
    /// Sets experience just past the current level's maximum by adding CommonMacro.INT_FLAG_1, then
    /// lets UpdateExp perform the level change. Unlike AddExp, it does not check lvlMax.
    /// </summary>
    public void ForceLevelUpgrade()
    {
        if (!isCanUpgrade)
        {
            return;
        }
        exp = HeroDatabase.GetHeroMaxExpByLevel(level) + CommonMacro.INT_FLAG_1;
        UpdateExp();
    }

    /// <summary>
    /// A dex of 0 means "use the hero's own value": base dex when isBase is true, otherwise the
    /// current Dex. An explicit 0 can therefore never be evaluated as zero dex. The same convention
    /// applies to the help-hand, dodge and resist variants below.
    /// </summary>
    public float CalculateHitRate(int dex = 0, bool isBase = false)
    {
        if (dex == 0)
        {
            if (isBase)
            {
                dex = baseAttr.dex;
            }
            else
            {
                dex = Dex;
            }
        }

        return CalculateHitRateEx(dex);
    }


    public static float CalculateHitRateEx(int dex)
    {
        //1点敏捷为1%命中率
        return 0.01f * dex;
    }

    public float CalculateHelpHandHitRate(int dex = 0, bool isBase = false)
    {
        if (dex == 0)
        {
            if (isBase)
            {
                dex = baseAttr.dex;
            }
            else
            {
                dex = Dex;
            }
        }

        return CalculateHelpHandHitRateEx(dex);
    }

    public static float CalculateHelpHandHitRateEx(int dex)
    {
        //1点敏捷为0.5%副手命中率
        return 0.005f * dex;
    }

    public float CalculateDodgeRate(int dex = 0, bool isBase = false)
    {
        if (dex == 0)
        {
            if (isBase)
            {
                dex = baseAttr.dex;
            }
            else
            {
                dex = Dex;
            }
        }
        return CalculateDodgeRateEx(dex);
    }

    public static float CalculateDodgeRateEx(int dex)
    {
        //1点敏捷为1%闪避率
        return 0.01f * dex;
    }

    public float CalculateResistRate(int intel = 0, bool isBase = false)
    {
        if (intel == 0)
        {
            if (isBase)
            {
                intel = baseAttr.intelligence;
            }
            else
            {
                intel = Intelligence;
            }
        }
        return CalculateResistRateEx(intel);
    }

    public static float CalculateResistRateEx(int intel)
    {
        //1点智力为1%抗性
        return 0.01f * intel;
    }

    /// <summary>
    /// Removes the rates that PushDexAttr added. Both compute from the current base dex, so a Pop
    /// must happen before base dex changes, and the Push after it, or the difference stays in the
    /// base rates.
    /// </summary>
    public void PopDexAttr() {
        baseAttr.extAttr.hitRate -= CalculateHitRate(0, true);
        baseAttr.extAttr.helpHandHitRate -= CalculateHelpHandHitRate(0, true);
        baseAttr.extAttr.dodgeRate -= CalculateDodgeRate(0, true);
    }
    public void PushDexAttr() {
        baseAttr.extAttr.hitRate += CalculateHitRate(0, true);
        baseAttr.extAttr.helpHandHitRate += CalculateHelpHandHitRate(0, true);
        baseAttr.extAttr.dodgeRate += CalculateDodgeRate(0, true);
    }

    /// <summary>
    /// Subtracts the resist rate for the current base intelligence. Like PopDexAttr, it must be
    /// paired with PushIntelAttr around any change to base intelligence.
    /// </summary>
    public void PopIntelAttr()
    {
        float resistRate = CalculateResistRate(0, true);
        baseAttr.extAttr.resistRate -= resistRate;
    }
    public void PushIntelAttr()
    {
        float resistRate = CalculateResistRate(0, true);
        baseAttr.extAttr.resistRate += resistRate;
    }

    /// <summary>
    /// On a full calculation, the mode-specific buff (magic, or physical for any other mode) and
    /// the all-damage buff are added, and the result is floored at 1. The achievement check for
    /// damage above 100 runs in both cases.
    /// </summary>
    protected override void CalculateDmg(EquipSlot attackHand, bool isFullCalculate = true)
    {
        base.CalculateDmg(attackHand, isFullCalculate);
        if (isFullCalculate)
        {
            if (attackMode == AttackMode.eMagicAttack)
            {
                finalAttr.damage += dmgMagBuff; //伤害增强
            }
            else
            {
                finalAttr.damage += dmgPhyBuff; //伤害增强
            }
            finalAttr.damage += dmgAllBuff; //伤害增强

            if (finalAttr.damage <= 0)
            {
                finalAttr.damage = 1;
            }
        }
        if (finalAttr.damage > 100)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH77);
        }
    }

    public int GetFixHp()
    {
        return upgradeHpFactor;
    }
    public int GetStamina2Hp()
    {
        return stamina2Hp;
    }
    /// <summary>
    /// For example, base hp 50 with 10 stamina at 4 HP per point gives 90.
    /// </summary>
    public static int CalculateFullHp(int baseHp, int baseStamina, int stamina2Hp)
    {
        return baseHp + baseStamina * stamina2Hp;
    }
    public override float GetFixCritical()
    {
        return criticalFactor;
    }

    /// <summary>
    /// Fills the first null entry in the backpack and returns its index, or -1 when none is free.
    /// The list never grows, so backpack capacity is the number of entries it was created with.
    /// </summary>
    public int PickUpEquip(EquipAttribute item)
    {
        for (int i = 0; i < itemList.Count; ++i)
        {
            if (itemList[i] == null)
            {
                itemList[i] = item;
                return i;
            }
        }
        return -1;
    }
    public int GetEmptyItemCount()
    {
        int emptyNum = 0;
        for (int i = 0; i < itemList.Count; ++i)
        {
            if (itemList[i] == null)
            {
                emptyNum++;
            }
        }
        return emptyNum;
    }

    /// <summary>
    /// Equips only an existing item into an empty slot when the item's requirements are met. It
    /// refuses the help hand or a double weapon when help slots are disabled, the help hand while a
    /// two-handed main weapon is held, and a two-handed item while either hand is occupied. On
    /// success, it registers the item in the equipment database, puts it on, and records the slot
    /// and backup state.
    /// </summary>
    private bool PutOnEquipIfNotEquiped(EquipAttribute attr, EquipSlot slotType)
    {
        if (BackpackSlot.IsEquipExist(attr))
        {
            if (equipList[(int)slotType] == null)
            {
                if (attr.IsfitRequire(this))
                {
                    if (!isHelpSlotEnabled)
                    {
                        if (slotType == EquipSlot.eHelpHand || attr.isDoubleWeapon)
                        {
                            return false;
                        }
                    }

                    EquipAttribute curMainHand = equipList[(int)EquipSlot.eMainHand];
                    if (slotType == EquipSlot.eHelpHand)
                    {
                        if (BackpackSlot.IsEquipExist(curMainHand))
                        {
                            if (curMainHand.weaponByHand == WeaponByHand.eTwoHanded)
                            {
                                return false;
                            }
                        }
                    }

                    EquipAttribute curSubHand = equipList[(int)EquipSlot.eHelpHand];
                    
                    if (attr.weaponByHand == WeaponByHand.eTwoHanded)
                    {
                        if (BackpackSlot.IsEquipExist(curMainHand)
                            || BackpackSlot.IsEquipExist(curSubHand))
                        {
                            return false;
                        }
                    }

                    int id = EquipDatabase.AddEquip(userHeroId, attr);
                    attr.userEquipId = id;
                    attr.owner = this;

                    equipList[(int)slotType] = attr;
                    attr.PutOn(true, false);

                    EquipDatabase.UpdateEquip(attr.userEquipId, true, isUsingBackupEquip, slotType);

                    return true;
                }
            }
        }
        return false;
    }

    //英雄为了安装装备
    public bool PutOnEquipIfNotEquiped(EquipAttribute attr)
    {
        // Dual-wield items first try the slot that ChangeSlotType maps them to, then fall back to
        // the help hand. Other items try only their mapped slot.
        EquipSlot slotType = BackpackItemSlot.ChangeSlotType(attr.slot);
        if (attr.slot == EquipSlot.eDualWield)
        {
            if (PutOnEquipIfNotEquiped(attr, slotType))
            {
                return true;
            }
            else
            {
                slotType = EquipSlot.eHelpHand;
                return PutOnEquipIfNotEquiped(attr, slotType);
            }
        }
        else
        {
            return PutOnEquipIfNotEquiped(attr, slotType);
        }
    }

    /// <summary>
    /// Gains are multiplied by 1 + coinRate, rounded up, and increased by GameData.extraCoin unless
    /// carry-over is banned. With isPlusBonus false they are taken as given. For example, 10 coins
    /// with coinRate 0.25 gives ceil(12.5) = 13 plus the extra. Spending (negative num) fails
    /// without change if it would drop gold below 0.
    /// </summary>
    public bool PickUpCoin(int num, bool isPlusBonus = true)
    {
        if(num >= 0)
        {
            int trueGainCoins = num;
            if (isPlusBonus)
            {
                trueGainCoins = Mathf.CeilToInt(num * (1f + finalAttr.extAttr.coinRate));
                trueGainCoins += (GameData.isBanCarryover ? 0 : GameData.extraCoin);
            }
            GameData.userProperty.goldCoins += trueGainCoins;
            DataStatistics.data.gainedCoins += trueGainCoins;
        }
        else
        {
            if(GameData.userProperty.goldCoins + num < 0)
            {
                return false;
            }
            else
            {
                GameData.userProperty.goldCoins += num;
                DataStatistics.data.usedCoins += (-num);
            }
        }
        return true;
    }
    /// <summary>
    /// Adds or spends token coins, refusing any change that would make the total negative. Gains
    /// and spending are counted separately in the statistics.
    /// </summary>
    public bool PickUpTokenCoin(int num)
    {
        if (GameData.userProperty.tokenCoins + num >= 0)
        {
            GameData.userProperty.tokenCoins += num;
            if (num >= 0)
            {
                DataStatistics.data.getTokenCoins += num;
            }
            else
            {
                DataStatistics.data.usedTokenCoins += (-num);
            }
        }
        else
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Coins and tokens are zeroed after collection, so a box reopened later does not pay again.
    /// Equipment is walked backwards so RemoveAt does not shift unvisited entries. The first item
    /// that cannot be equipped or stored stops the loop with a toast and returns false, leaving it
    /// and any earlier-indexed items in the box.
    /// </summary>
    public bool PickUpTreasureBox(TreasureBoxAttr boxAttr)
    {
        if (boxAttr.coinNum > 0)
        {
            PickUpCoin(boxAttr.coinNum);
            Debug.Log("Coin num in treasure box : " + boxAttr.coinNum);
            boxAttr.coinNum = 0;
        }
        if (boxAttr.tokenCoins > 0)
        {
            PickUpTokenCoin(boxAttr.tokenCoins);
            Debug.Log("Token Coins num in treasure box : " + boxAttr.tokenCoins);
            boxAttr.tokenCoins = 0;
        }
        for (int j = boxAttr.equipList.Count - 1; j >= 0; --j)
        {
            EquipAttribute equip = boxAttr.equipList[j];
            if (PutOnEquipIfNotEquiped(equip))
            {
                boxAttr.equipList.RemoveAt(j);
                continue;
            }
            if (itemList.Contains(null))
            {
                Debug.Log("Equip in treasure box : " + equip.name);
                int id = EquipDatabase.AddEquip(userHeroId, equip);
                equip.userEquipId = id;
                equip.owner = this;
                PickUpEquip(equip);
                boxAttr.equipList.RemoveAt(j);
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
				CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_backpack_slot"), 3f);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 捡起符石
    /// </summary>
    public void PickUpRuneStone(SceneStarType mainType, SceneStarSubType subType, int num = 1)
    {
        RuneStoneManager.PickUpRuneStone(mainType, subType, num);
    }

    /// <summary>
    /// The toast formats the HP rate and magic amount into the localized text.
    /// </summary>
    public void UseMagicBottle(float hpRate, int magic)
    {
        RestoreHp(hpRate);
        RestoreMagic(magic);
		CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_use_magic_bottle"), hpRate, magic), 3f);
    }

    /// <summary>
    /// Same test as CheckIsTwoOffensiveEquips, except that it also requires a main-hand item.
    /// </summary>
    public bool IsDoubleWeapon()
    {
        EquipAttribute curMainHand = equipList[(int)EquipSlot.eMainHand];
        EquipAttribute curSubHand = equipList[(int)EquipSlot.eHelpHand];
        if (curMainHand != null && curSubHand != null)
        {
            if (curSubHand.type == EquipType.eOffensive)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True if any equipped item, not only a weapon, has a remote attack range.
    /// </summary>
    public bool CheckRemoteAttack()
    {
        if (equipList == null || equipList.Count <= 0)
        {
            return false;
        }
        for (int i = 0; i < equipList.Count; i++)
        {
            EquipAttribute equipAttr = equipList[i];
            if (equipAttr == null)
            {
                continue;
            }
            if (equipAttr.attackRange == AttackRange.eRemote)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Progress within the current level. With minExp 100, maxExp 200 and exp 150, the result is 50
    /// / 100 = 0.5.
    /// </summary>
    public float GetCurExpRatio()
    {
        int tempExpCur = exp - minExp;
        int tempExpMax = maxExp - minExp;
        float expRatio = 1.0f * tempExpCur / tempExpMax;

        return expRatio;
    }

    /// <summary>
    /// Refills magic only when the current floor is at least minLvl.
    /// </summary>
    public bool CheckRestoreMp(int minLvl)
    {
        if (GameData.GetCurrentLevel() >= minLvl)
        {
            RestoreAllMagic();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fails when the HP fraction is at or below hpRate, or when magic is already full. Otherwise
    /// the hero loses floor(hpRate × full HP) and gains mpInc magic. For example, with 100 full HP,
    /// 40 HP and hpRate 0.3, the hero pays 30 HP and keeps 10.
    /// </summary>
    public bool HpToMp(float hpRate, int mpInc)
    {
        float curHpRate = 1.0f * finalAttr.hp / maxAttr.GetFullHp();
        if (curHpRate <= hpRate || finalAttr.magic == maxAttr.GetFullMp())
        {
            return false;
        }
        LoseHp(Mathf.FloorToInt(hpRate * maxAttr.GetFullHp()));
        RestoreMagic(mpInc);
        return true;
    }

    /// <summary>
    /// Fails when magic is below the cost or HP is already full. Otherwise it pays mpDec magic and
    /// restores HP by hpRate.
    /// </summary>
    public bool MpToHp(float hpRate, int mpDec)
    {
        if (finalAttr.magic < mpDec || finalAttr.hp == maxAttr.GetFullHp())
        {
            return false;
        }
        LoseMagic(mpDec);
        RestoreHp(hpRate);
        return true;
    }

    /// <summary>
    /// Adjusts the enhancement HP rate and recalculates as a non-rest change, which also fires
    /// onHeroAttributeChange.
    /// </summary>
    public void HpMaxChange(float rate)
    {
        enhanceAttr.extAttr.hpRate += rate;
        InitAttr(false, false);
    }

    public override void RestoreMagic(int restore)
    {
        restore += extraRestoreMagic;
        base.RestoreMagic(restore);
        SkillFxManager.ShowMphlFx();
    }
    public override void RestoreAmor(int restore)
    {
        base.RestoreAmor(restore);
        SkillFxManager.ShowArmorResumeFx();
    }
    public override void ForceRestoreArmor(int restore)
    {
        base.ForceRestoreArmor(restore);
        SkillFxManager.ShowArmorResumeFx();
    }
    /// <summary>
    /// Keeps the transform's z but uses the fixed hero position for x and y, so combat text always
    /// appears at the same screen spot.
    /// </summary>
    public override Vector3 GetInfoShowPos()
    {
        Vector3 posRaw = transform.localPosition;
        return new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, posRaw.z);
    }
    /// <summary>
    /// Does nothing while enchanting. A hand slot takes its attack mode and element from the item
    /// in that slot. A general remote-class weapon grants the armor-ignore buff and a wand grants
    /// the ejection buff, and each is removed otherwise or when the hand is empty. Any other slot
    /// resets to physical with no element.
    /// </summary>
    public override void SetAttackMode(EquipSlot slotType)
    {
        if (isEnchanting)
        {
            return;
        }

        switch (slotType)
        {
            default:
                attackMode = AttackMode.ePhysicalAttack;
                magicType = MagicType.eUnknow;
                break;
                
            case EquipSlot.eMainHand:
            case EquipSlot.eHelpHand:
                EquipAttribute equip = equipList[(int)slotType];
                if (equip != null)
                {
                    attackMode = equip.attackMode;
                    magicType = equip.magicType;
                    if (equip.classType == EquipClassType.eGeneralRemoteClass)
                    {
                        AddBuffState(ActorBuffState.eArmorIgnorByWeapon);
                    }
                    else
                    {
                        RemoveBuffState(ActorBuffState.eArmorIgnorByWeapon);
                    }
                    if (equip.subType == EquipSubType.eWand)
                    {
                        AddBuffState(ActorBuffState.eEjection);
                    }
                    else
                    {
                        RemoveBuffState(ActorBuffState.eEjection);
                    }
                }
                else
                {
                    RemoveBuffState(ActorBuffState.eArmorIgnorByWeapon);
                    RemoveBuffState(ActorBuffState.eEjection);
                }
                break;
        }
    }
    /// <summary>
    /// The puppet gets half the hero's current HP, rounded up, and half its resist rate. A null
    /// puppet is left alone.
    /// </summary>
    public void InitPuppet(ref Actor puppet)
    {
        if (puppet == null)
        {
            return;
        }
        puppet.baseAttr.hp = Mathf.CeilToInt(finalAttr.hp * 0.5f);
        puppet.baseAttr.extAttr.resistRate = finalAttr.extAttr.resistRate * 0.5f;
    }

    /// <summary>
    /// Returns the cross-shaped neighbour table for every hero type.
    /// </summary>
    public static int[,] GetVisibleNeighborsByHeroType(HeroType heroType)
    {
        return GameMacro.neighborsCross;
    }

    /// <summary>
    /// Scales damage by 1 + atkRate from the max attributes, rounding up for the maximum and down
    /// for the minimum. For example, 10 with atkRate 0.25 gives 13 or 12. Unless isBase is true,
    /// the one-shot buffs are then added. The result is capped at 999.
    /// </summary>
    protected int CalculateAtk(int dmg, bool isMax, AttackMode atkMode, bool isBase = false)
    {
        float tempDamage = dmg * (1f + maxAttr.extAttr.atkRate);
        if (isMax)
        {
            dmg = Mathf.CeilToInt(tempDamage);
        }
        else
        {
            dmg = Mathf.FloorToInt(tempDamage);
        }

        if (!isBase)
        {
            dmg += dmgAllBuff;
            if (atkMode == AttackMode.eMagicAttack)
            {
                dmg += dmgMagBuff; //伤害增强
            }
            else
            {
                dmg += dmgPhyBuff; //伤害增强
            }
        }

        CommonUtils.ClampMaximum2Int(ref dmg, 999);

        return dmg;
    }

    /// <summary>
    /// eGetBase returns only the scaled base damage (at least 1), with no buffs. eGetEnhance
    /// returns the scaled weapon damage plus bonus, with buffs. Any other value scales base and
    /// weapon damage together, so it can differ from the sum of the two parts through rounding. For
    /// example, base 2, weapon max 8 and bonus 2 with atkRate 0.1 give ceil(13.2) = 14 plus buffs.
    /// Invalid or missing weapons contribute 0 and count as physical.
    /// </summary>
    public int CalculateAtk(EquipSlot attackHand, bool isMax, AttrOperateAction act = AttrOperateAction.eGetAll)
    {
        AttackMode atkMode = AttackMode.ePhysicalAttack;
        int baseDmg = baseAttr.damage > 0 ? baseAttr.damage : 1;
        int baseAtk = CalculateAtk(baseDmg, isMax, atkMode, true);

        if(act == AttrOperateAction.eGetBase)
        {
            return baseAtk > 0 ? baseAtk : 1;
        }

        int extraDmg = 0;
        EquipAttribute attackEquip = null;
        if (attackHand != EquipSlot.eUnknow)
        {
            attackEquip = equipList[(int)attackHand];
            if (attackEquip != null && attackEquip.isValid)
            {
                int baseEquipDmg = 0;
                if (isMax)
                {
                    baseEquipDmg = attackEquip.GetMaxATK();

                }
                else
                {
                    baseEquipDmg = attackEquip.GetMinATK();
                }
                extraDmg = baseEquipDmg + attackEquip.GetAttrBonus();
                atkMode = attackEquip.attackMode;
            }            
        }

        int enhanceAtk = CalculateAtk(extraDmg, isMax, atkMode);

        if (act == AttrOperateAction.eGetEnhance)
        {
            return enhanceAtk;
        }        

        int atk = CalculateAtk(baseDmg + extraDmg, isMax, atkMode);
        return atk > 0 ? atk : 1;
    }

    /// <summary>
    /// The hero's round counts as complete once no attackers are pending and the monsters' round
    /// has also completed. isForce is not used.
    /// </summary>
    public override void CheckRoundEnd(bool isForce = false)
    {
        if (attackActorCount <= 0 && MonsterBase.isRoundCompleted)
        {
            isRoundCompleted = true;
        }
    }
    public override IEnumerator PlayAtkAnim(bool checkRoundend = true)
    {
        yield return StartCoroutine(base.PlayAtkAnim(checkRoundend));
    }
    /// <summary>
    /// The hero is never knocked back, and its round is marked ended before the base animation
    /// plays.
    /// </summary>
    public override IEnumerator PlayBeAtkAnim(bool isBeatBack = true)
    {
        isBeatBack = false;
        isRoundEnd = true;
        yield return StartCoroutine(base.PlayBeAtkAnim(isBeatBack));
        yield return 0;
    }

    public override IEnumerator PlayDodgeAnim()
    {
        isRoundEnd = true;
        yield return StartCoroutine(base.PlayDodgeAnim());
        yield return 0;
    }

    /// <summary>
    /// Waits frame by frame until both the monsters' and the hero's rounds have completed, then
    /// runs auto-work and events once. After that it clears the attacker records of every living
    /// visible monster and of the hero.
    /// </summary>
    public IEnumerator ClearRoundArgs()
    {
        while (!MonsterBase.isRoundCompleted || !isRoundCompleted)
        {
            yield return 0;
        }

        GameData.AutoWork();//自动功能系统
        GameData.EventWork();//事件系统
        
        foreach (Monster monsterItem in GameData.visiableMonsterList)
        {
            if (monsterItem != null && monsterItem.state != ActorState.eDied)
            {

                monsterItem.ClearBeAttackActor();
                monsterItem.ClearAttackActor();
            }
        }

        ClearAttackActor();
        ClearBeAttackActor();
        yield return 0;
    }

    /// <summary>
    /// Stops the round-end timer, then either starts the clearing coroutine on a living hero or,
    /// with no hero or a dead one, marks the round completed directly so waiting code is released.
    /// </summary>
    public static void ClearRoundArgsStart()
    {
        HelpBehavior.GetInstance().StopRoundEndTimer();
        Hero hero = GetCurHero();
        if (hero != null && hero.state != ActorState.eDied)
        {
            hero.StartCoroutine(hero.ClearRoundArgs());
        }
        else
        {
            isRoundCompleted = true;
        }
    }
	/// <summary>
	/// The summed attributes pass through ClampAttr, which may also apply the two-weapon hit
	/// adjustment if that state changed.
	/// </summary>
	public override EquipAttribute GetTotalAttrVal(AttrOperateAction act = AttrOperateAction.eGetAll)
    {
        EquipAttribute totalAttrVal = base.GetTotalAttrVal(act);
        return (EquipAttribute)ClampAttr(totalAttrVal);
    }

    public int CalculateDeltaHp(int delta)
    {
        return delta * GetStamina2Hp();
    }
    /// <summary>
    /// Difference in hit rate between current dex and dex minus delta. Because a 0 argument means
    /// "use current dex", a delta equal to Dex returns 0. The dodge and resist variants below
    /// behave the same way.
    /// </summary>
    public float CalculateDeltaHitRate(int delta)
    {
        return CalculateHitRate(Dex) - CalculateHitRate(Dex - delta);
    }
    public float CalculateDeltaDodgeRate(int delta)
    {
        return CalculateDodgeRate(Dex) - CalculateDodgeRate(Dex - delta);
    }
    public float CalculateDeltaResistRate(int delta)
    {
        return CalculateResistRate(Intelligence) - CalculateResistRate(Intelligence - delta);
    }
    public int CalculateDeltaEquipBonusByStrength(int delta)
    {
        return EquipAttribute.STR_2_PHY_CLOSE * delta;
    }
    public int CalculateDeltaEquipBonusByDex(int delta)
    {
        return EquipAttribute.DEX_2_PHY_REMOTE * delta;
    }
    public int CalculateDeltaEquipBonusByIntel(int delta)
    {
        return EquipAttribute.INTL_2_MAG_REMOTE * delta;
    }
    public static void FlushArmor()
    {
        GetCurHero().InitCurArmor();
    }
    /// <summary>
    /// 当遇到设计上需要保存游戏的情况时，调用该函数保存各种数据
    /// </summary>
    public void Stash(bool isForceQuit)
    {
        PlayerPrefs.SetInt("GamePause", CommonMacro.INT_FLAG_1);
        if (GodAttribute.curGod == null)
        {
            GameData.SetInitialGodType(GodType.eUnkonw);
        }
        else
        {
            GameData.SetInitialGodType(GodAttribute.curGod.type);
        }
        RSKStash stash = RSKStash.MakeStash(isForceQuit);
        string stringStash = stash.ChangeToString();
        PlayerPrefs.SetString("RSKStash", CommonUtils.EncryptData(stringStash));
        Singleton2Mono<SteamWork>.GetInstance().SmallSaveCloudDataOfGameSave(stash);
    }
    /// <summary>
    /// Clearing the stash also resets the remembered god type, so a later load starts without a
    /// god.
    /// </summary>
    public static void ResetStash()
    {
        PlayerPrefs.SetString("RSKStash", string.Empty);
        GameData.SetInitialGodType(GodType.eUnkonw);
    }
    /// <summary>
    /// Picks CommonMacro.INT_FLAG_2 distinct slots at random from the seven listed. Each picked
    /// slot is removed from the pool, and a two-handed item also removes both hand slots. Each
    /// picked item is taken off and marked neither worn nor backup. An empty slot contributes null.
    /// The first two picks become the gift equipment, and the gift HP and MP are full values
    /// divided by the same constant.
    /// </summary>
    public void SaveDieGift()
    {        
        int i;
        int giftItemCount = CommonMacro.INT_FLAG_2;

        List<int> tempEquipList = new List<int>();
        tempEquipList.Add((int)EquipSlot.eMainHand);
        tempEquipList.Add((int)EquipSlot.eHead);
        tempEquipList.Add((int)EquipSlot.eShoulder);
        tempEquipList.Add((int)EquipSlot.eHelpHand);
        tempEquipList.Add((int)EquipSlot.eFeet);
        tempEquipList.Add((int)EquipSlot.eNeck);
        tempEquipList.Add((int)EquipSlot.eFinger);

        List<EquipAttribute> equipList = new List<EquipAttribute>();
        for(i = 0; i < giftItemCount; i++)
        {
            int rdmIndex = Random.Range(0, tempEquipList.Count);
            int rdmSlot = tempEquipList[rdmIndex];
            EquipAttribute equip = this.equipList[rdmSlot];
            equipList.Add(equip);
            if (equip != null)
            {
                equip.GetOff(false, false);
                equip.isPutOn = false;
                equip.isBackup = false;
                if (equip.weaponByHand == WeaponByHand.eTwoHanded)
                {
                    tempEquipList.Remove((int)EquipSlot.eMainHand);
                    tempEquipList.Remove((int)EquipSlot.eHelpHand);
                }
            }
            tempEquipList.Remove(rdmSlot);
        }

        HeroGiftInfo gift = new HeroGiftInfo();
        gift.type = heroType;
        gift.hp = maxAttr.GetFullHp() / CommonMacro.INT_FLAG_2;
        gift.mp = maxAttr.GetFullMp() / CommonMacro.INT_FLAG_2;
        gift.equip1 = equipList[0];
        gift.equip2 = equipList[1];

        PlayerPrefs.SetString("HeroGift", CommonUtils.EncryptData(gift.ChangeToString()));
    }
    //清除神的加持
    public void RemoveGodBuff()
    {
        for (int i = 0; i < godBuffSkillList.Count; i++)
        {
            godBuffSkillList[i].RemoveTarget();
        }
        godBuffSkillList.Clear();
    }
    //清除神的功德诅咒
    public void RemoveLearnedGodBuff()
    {
        for (int i = 0; i < godLearnedSkillList.Count; i++)
        {
            godLearnedSkillList[i].RemoveTarget();
        }
        godLearnedSkillList.Clear();
    }
    //清除神的诅咒
    public void RemoveGodDebuff()
    {
        for (int i = 0; i < godDebuffSkillList.Count; i++)
        {
            godDebuffSkillList[i].RemoveTarget();
        }
        godDebuffSkillList.Clear();
    }
    //向神祈祷
    public void Sati2God(GodAttribute godAttr, bool isInGame = true)
    {
        // Betrayed gods are ignored. Praying to the current god again only calls Sati. Switching
        // gods removes the old god's buffs and triggers its betrayal first. With no current god
        // outside a game, the new god also applies its extra debuff before Sati.
        if (godAttr == null || godAttr.isBetrayal)
        {
            return;
        }
        GodAttribute curGod = GodAttribute.curGod;
        if (curGod != null)
        {
            if (curGod.type == godAttr.type)
            {
                godAttr.Sati();
            }
            else
            {
                RemoveGodBuff();
                curGod.Betrayal();
                godAttr.Sati();
            }
        }
        else
        {
            if (!isInGame)
            {
                godAttr.ExtraDebuff();
            }
            godAttr.Sati();
        }
    }
    //从空中拾取装备数量为1的装备
    public void RandomPickUpEquip(int num = 1)
    {
        // Roughly 15 percent rare, 30 percent magic (0.15 to 0.45) and 55 percent normal, each as
        // a single item.
        float rate = Random.Range(0f, 1f);
        if (rate < 0.15f)
        {
            RandomPickUpEquip(EquipQuality.eRare);
        }
        else if (rate >= 0.15f && rate < 0.45f)
        {
            RandomPickUpEquip(EquipQuality.eMagic);
        }
        else
        {
            RandomPickUpEquip(EquipQuality.eNormal);
        }
    }
    //从空中拾取品质为quality的装备
    public void RandomPickUpEquip(EquipQuality quality, int num = 1)
    {
        // Each draw is equipped if possible, otherwise stored in the first free backpack entry and
        // registered in the database. A full backpack shows a hint and the item is not kept.
        for (int i = 0; i < num; i++)
        {
            List<EquipAttribute> randomEquipList = TreasureManager.GetRandomEquipListByQuality(quality, 1);
            if (CommonUtils.IsListValid(randomEquipList))
            {
                EquipAttribute randomEquip = randomEquipList[0];
                if (BackpackSlot.IsEquipExist(randomEquip) && !PutOnEquipIfNotEquiped(randomEquip))
                {
                    int index = PickUpEquip(randomEquip);
                    if (index >= 0)
                    {
                        int id = EquipDatabase.AddEquip(userHeroId, randomEquip);
                        randomEquip.userEquipId = id;
                        randomEquip.owner = this;
                    }
                    else
                    {
                        CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), Localization.Get("at_give_you_equip_but_you_bag_full"), Localization.Get("cm_confirm"), null, null); //恭喜角色获得一件装备，但是角色的行囊已经没有空格了！
                    }
                }
            }
        }
        return;
    }
    //按品质随机丢弃num件装备
    public void RandomLoseEquipments(EquipQuality quality, int num = 1)
    {
        // eUnknow matches every backpack item. Up to num distinct matching entries are removed at
        // random; each is cleared in both the list and its UI slot and deleted from the database.
        // Fewer matches than num simply removes all of them.
        List<int> syncIndex = new List<int>();
        for (int i = 0; i < itemList.Count; i++)
        {
            EquipAttribute equip = itemList[i];
            if (equip != null)
            {
                if (quality == EquipQuality.eUnknow)
                {
                    syncIndex.Add(i);
                }
                else
                {
                    if (equip.quality == quality)
                    {
                        syncIndex.Add(i);
                    }
                }
            }
        }
        if (syncIndex.Count > 0)
        {
            for (int j = 0; j < num; j++)
            {
                int rdmIndex = Random.Range(0, syncIndex.Count);
                int index = syncIndex[rdmIndex];
                EquipAttribute syncEquip = itemList[index];
                itemList[index] = null;
                BackpackInit.Instance.itemSlotList[index].attr = null;
                BackpackInit.Instance.itemSlotList[index].RefreshSlotByEquipAttr(true);
                EquipDatabase.DeleteEquip(this, syncEquip);
                syncIndex.Remove(index);
                if (syncIndex.Count <= 0)
                {
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Empties the backpack only. Equipped and backup items are kept.
    /// </summary>
    public void LoseAllEquip()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            EquipAttribute equip = itemList[i];
            if (equip != null)
            {
                itemList[i] = null;
                BackpackInit.Instance.itemSlotList[i].attr = null;
                BackpackInit.Instance.itemSlotList[i].RefreshSlotByEquipAttr(true);
                EquipDatabase.DeleteEquip(this, equip);
            }
        }
    }

    /// <summary>
    /// Learnable skills already learned are filtered out, then up to num distinct skills are
    /// learned at random. The loop stops early when none remain.
    /// </summary>
    public void RandomLearnSkill(int num = 1, bool isFroce = true)
    {
        List<HeroSkillAttribute> randomSkillList = HeroSkillTemplete.GetLearnableSkillList();
        if (CommonUtils.IsListValid(randomSkillList))
        {
            for (int i = randomSkillList.Count - 1; i >= 0; i--)
            {
                HeroSkillAttribute attr = randomSkillList[i];
                if (SkillUI.IsSkillLearned(attr.skillType))
                {
                    randomSkillList.Remove(attr);
                }
            }
            if (randomSkillList.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < num; i++)
            {
                int rdmIndex = Random.Range(0, randomSkillList.Count);
                SkillUI.LearnSkill(randomSkillList[rdmIndex], isFroce);
                randomSkillList.RemoveAt(rdmIndex);
                if (randomSkillList.Count <= 0)
                {
                    break;
                }
            }
        }
    }
    public void RandomLoseSkill(int num = 1)
    {
        SkillUI.LoseRandomSkill(num);
    }
    public void LoseAllSkill()
    {
        SkillUI.LoseAllSkill();
    }

    public void RandomPickUpProp(int num = 1)
    {
        PropUIManager.PickUpRandomProp(num);
    }
    public void RandomLoseProp(int num = 1)
    {
        PropUIManager.LoseRandomProp(num);
    }
    public void LoseAllProp()
    {
        PropUIManager.LoseAllProp();
    }
    /// <summary>
    /// Clears level-scoped affixes from every affix list and the auto-work skills, resets
    /// level-scoped god buffs and grid affixes, and drops invisibility.
    /// </summary>
    public void ClearByLevel()
    {
        ClearAffixListByLevel(attrAffixList);
        ClearAffixListByLevel(roundAffixList);
        ClearAffixListByLevel(gridTurnOverAffixList);
        ClearAffixListByLevel(gridRoundAffixList);
        ClearAffixListByLevel(combatBeforeAtkAffixList);
        ClearAffixListByLevel(combatAtkAffixList);
        ClearAffixListByLevel(combatBeforeBeAtkAffixList);
        ClearAffixListByLevel(combatBeAtkAffixList);
        ClearAffixListByLevel(diedAffixList);

        ClearSkillBaseByLevel(autoworkList);
        ResetAffixListByLevel(godBuffSkillList);
        ResetAffixListByLevel(gridTurnOverAffixList);
        ResetAffixListByLevel(gridRoundAffixList);

        RemoveBuffState(ActorBuffState.eInvisible);
    }

    /// <summary>
    /// Besides the base removal, clears all three god lists, the global event list, and the
    /// auto-work skills.
    /// </summary>
    public override void RemoveAllAffix()
    {
        base.RemoveAllAffix();
        RemoveLearnedGodBuff(); //角色清除已学会的神的功德词缀效果
        RemoveGodBuff(); //角色清除神给予的加持词缀效果
        RemoveGodDebuff(); //角色清除神的诅咒词缀效果

        ClearAffixList(GameData.eventList);

        ClearSkillBase(autoworkList);
        autoworkList.Clear();
    }

    public void ClearEquipedEquipsEffect()
    {
        for (int i = 0; i < equipList.Count; i++)
        {
            EquipAttribute equip = equipList[i];
            if (equip != null)
            {
                equip.GetOff(true, false);
            }
        }
    }

    /// <summary>
    /// Like DoHeroDied, without the death gift or the statistics entry. It resets the current hero
    /// inside the scene-reset callback, clears affixes and the stash, saves to the cloud, and
    /// recreates the active hero.
    /// </summary>
    public static void Restart(bool isInShop = false, OnChangeSceneBefore before = null)
    {
        Loading.ResetScene(isInShop, delegate()
        {
            if (before != null)
            {
                before();
            }
            Hero curHero = GetCurHero();
            curHero.ResetHeroData();
            curHero.RemoveAllAffix();
            ResetStash();
            Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();

            InitHero();
        });
    }

    /// <summary>
    /// Looks up the user's active hero id and adds a fresh hero record for it inside a single
    /// database transaction.
    /// </summary>
    public static void InitHero()
    {
        Mono.Data.Sqlite.SqliteTransaction tran = DbManagerEx.GetInstance().dbConnection.BeginTransaction();
        int heroId = UserActiveHeroAttribute.GetUserActiveHeroId(GameData.jalravikId);
        HeroAttrClone heroAttrClone = HeroAttrClone.GetHeroById(heroId);
        HeroDatabase.AddUserHero(heroAttrClone);
        tran.Commit();
        tran.Dispose();
    }
    /// <param name="gotoMain">默认为true，需要返回主界面，如果需要继续留在shop界面传入false值</param>
    /// <param name="isSaveGame">默认为false，不保存当前游戏，为true则保存当前游戏</param>
    public static void ForceQuit(bool gotoMain = true, bool isSaveGame = false)
    {
        // Does nothing when gotoMain is false. Otherwise, once in the main scene, it stashes or
        // clears the run according to isSaveGame, saves to the cloud, resets the hero, closes the
        // backpack and quits all loading.
        if (gotoMain)
        {
            Loading.GotoMainScene(delegate ()
            {
                if (isSaveGame)
                {
                    GameData.StashData();
                }
                else
                {
                    ResetStash();
                }
                Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
                Hero curHero = GetCurHero();
                curHero.ResetHeroData();
                curHero.RemoveAllAffix();
                
                BackpackInit.Instance.Close();
                Loading.QuitAll();
            });
        }
    }

    /// <summary>
    /// 用于开启换装
    /// </summary>
    public void OnSwitchBtnClick()
    {
        // Triggers the backpack's switch button for the set not currently in use, so switching
        // goes through the backpack UI.
        Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        if (isUsingBackupEquip)
        {
            BackpackInit.Instance.switchBtn1.OnSwitchTo1Click();
        }
        else
        {
            BackpackInit.Instance.switchBtn2.OnSwitchTo2Click();
        }
    }

    public override bool AutoWork()
    {
        return base.AutoWork();
    }
    /// <summary>
    /// Takes off valid equipment whose requirements no longer hold and puts on invalid equipment
    /// that now qualifies. The backup hands only get their isValid flag updated, without any effect
    /// being applied.
    /// </summary>
    public void UpdateEquipedEquips()
    {
        foreach (EquipAttribute equip in equipList)
        {
            if (equip != null)
            {
                if (equip.isValid && !equip.IsfitRequire(this))
                {
                    equip.GetOff(true, true);
                }
                if (!equip.isValid && equip.IsfitRequire(this))
                {
                    equip.PutOn(true, false);
                }
            }
        }

        EquipAttribute curMainHand = backupEquipList[(int)EquipSlot.eMainHand];
        EquipAttribute curSubHand = backupEquipList[(int)EquipSlot.eHelpHand];
        if (curMainHand != null)
        {
            curMainHand.isValid = curMainHand.IsfitRequire(this);
        }
        if (curSubHand != null)
        {
            curSubHand.isValid = curSubHand.IsfitRequire(this);
        }

    }
    /// <summary>
    /// Praying is allowed only below the top floor, on a floor above 0, in the main scene and with
    /// a god chosen. The god of evil shows its tips for a cost of 0. Other gods ask for
    /// confirmation with a gold cost of the (mPrayCount + 2)-th sequence value times 10, and this
    /// hero handles the answer.
    /// </summary>
    public void OnPrayBtnClick()
    {
        if (GameData.GetCurrentLevel() < GameData.GetGameMaxFloor())
        {
            if (GameData.GetCurrentLevel() > 0 && GodAttribute.curGod != null && GameData.curSceneType == SceneType.eMain)
            {
                if (GodAttribute.curGod.type == GodType.eGodOfEvil)
                {
                    CommonTooltip.Instance.ShowToast(GodAttribute.GetPrayTips(GodType.eGodOfEvil, 0));
                }
                else
                {
                    int gold = GetFibonacciSequence(mPrayCount + 2) * 10;
                    CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), GodAttribute.GetPrayTips(GodAttribute.curGod.type, gold), Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);
                }
            }
        }
        else
        {
            CommonTooltip.Instance.ShowToast(Localization.Get("at_already_max_floor"));
        }
        
    }
	/// <summary>
	/// Button 0 pays the same cost shown in OnPrayBtnClick. On success, the prayer count rises,
	/// which raises the next cost, and the hero moves to the next floor. Other buttons do nothing.
	/// </summary>
	public void OnHintButtonClick(int index)
    {
        if (index == 0)
        {
            int pray_cost = GetFibonacciSequence(mPrayCount + 2) * 10;
            bool isSucc = GodAttribute.Pray(pray_cost);
            if (!isSucc)
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_pray_god_not_enough_resource"));
            }
            else
            {
                mPrayCount++;
                DiabloScene.GotoLevel(GameData.GetCurrentLevel() + 1);
                Singleton2Mono<AudioManager>.GetInstance().PlayPrayGod(); //祈祷朗诵
            }
        }
    }

    /// <summary>
    /// Recursive sequence: negative indexes give 0, the two base cases return CommonMacro
    /// constants, and each other index sums the two previous values. Calls grow exponentially with
    /// index.
    /// </summary>
    private int GetFibonacciSequence(int index)
    {
        if (index < 0) return 0;
        if (index == 0)
        {
            return CommonMacro.INT_FLAG_0;
        }
        else if (index == CommonMacro.INT_FLAG_1)
        {
            return CommonMacro.INT_FLAG_1;
        }
        return GetFibonacciSequence(index - CommonMacro.INT_FLAG_1) + GetFibonacciSequence(index - CommonMacro.INT_FLAG_2);
    }

    /// <summary>
    /// The tips label is visible only in the main scene while the god of revenge is current.
    /// </summary>
    public void DisplayHeroTips()
    {
        if (GodAttribute.curGod != null && 
            GodAttribute.curGod.type == GodType.eGodOfRevenge && 
            GameData.curSceneType == SceneType.eMain)
        {
            tipsLabel.gameObject.SetActive(true);
        }
        else
        {
            tipsLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Recomputes the level from experience, refreshes the experience bounds and unlocks skill
    /// slots for that level. No lvlMax check is made.
    /// </summary>
    public void LevelCheck()
    {
        level = HeroDatabase.GetHeroLevel(exp);
        minExp = HeroDatabase.GetHeroMinExpByLevel(level);
        maxExp = HeroDatabase.GetHeroMaxExpByLevel(level);
        SkillUI.UnLockSlotByHeroLevel();
    }
}
