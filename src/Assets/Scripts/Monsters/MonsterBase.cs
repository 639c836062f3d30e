/*
 * MonsterBase drives one monster on the battle grid. Start fills the stat labels, builds skill and
 * affix objects from the attribute lists through their factories, recomputes and clamps
 * attributes, then calls Reappear to claim a grid cell. Update watches the actor state each frame
 * and refreshes the labels. On death it runs DoDiedWork, which drops loot, a key or a skull, sends
 * souls, mana and experience, updates statistics and achievements, and closes the monster's part
 * of the round. The static fields curMonsterCount, isRoundCompleted and remoteMonsterList are
 * shared by all monsters. DoMonstersRound counts the monsters expected to act, and each
 * CheckRoundEnd call lowers that count until the hero's round end runs.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Extends Actor with monster-only data (level type, size, drops, affixes) and the NGUI widgets
/// that show its hp, damage and armor on the board.
/// </summary>
public class MonsterBase : Actor {

    /// <summary>
    /// Set in Start the first time a normal monster is added to the monster book; when true, Start
    /// calls OnRightClick to show its details.
    /// </summary>
    public bool isShowInfo = false;
    public bool isTransfered = false;
    public MonsterType monsterType;
    public MonsterSizeType sizeType;
    public MonsterRemotePhysicAttackDisplayType remoteAttackDisplayType;
    /// <summary>
    /// Passed to TreasureManager.SearchTC in DropTreasureBox to fill the dropped box.
    /// </summary>
    public int tcId;
    /// <summary>
    /// When not null, Start plays it through AudioManager.PlayMonsterCry.
    /// </summary>
    public string wave;
    /// <summary>
    /// Read through AvatarName, which falls back to "default_monster" when this is null or empty.
    /// </summary>
    public string avatarName = string.Empty;

    public MonsterLevelType monsterLvlType = MonsterLevelType.eNormal;

    public int minFloor = 1;
    public int maxFloor = 1;

    /// <summary>
    /// Base experience that CalculateExp scales by the level gap to the hero.
    /// </summary>
    public int giveExp;
    public float giveExpMulti;
    public int tokenCoins = 0;

    /// <summary>
    /// Added to HeroBloodGiftSkill.triggerRate in DropBlood, so each monster can raise its own
    /// blood drop chance.
    /// </summary>
    public float bloodDropRate;

    /// <summary>
    /// When such a monster reaches the died state, Update does not run DoDiedWork; it revives it at
    /// 1 hp and petrifies it.
    /// </summary>
    public bool isBossSubMonster = false;
    public bool isShareHp = false;
    /// <summary>
    /// Read by DropKey; a key drop stops DoDiedWork from also dropping a treasure box.
    /// </summary>
    public bool isHasKey = false;
    public System.Collections.ArrayList passiveSkillList = new System.Collections.ArrayList();
    /// <summary>
    /// Holds MonsterAffixAttribute entries (null entries are skipped). Start turns each one into an
    /// affix object, the detail and tooltip methods list them, and RemoveAllAffix clears the list.
    /// </summary>
    public System.Collections.ArrayList affixList = new System.Collections.ArrayList();
    //UI componet
    public UILabel hpComponent;
    /// <summary>
    /// Update parses the hp and armor label texts with int.Parse, so Start must write whole numbers
    /// into them before the first Update.
    /// </summary>
    public UILabel dmgComponent;
    /// <summary>
    /// Hidden together with armorBgComponent in Update once curArmor drops to zero or below.
    /// </summary>
    public UILabel armorComponent;
    public UISprite avatarComponent;
    public UISprite attackTypeComponent;
    public UISprite hpSprite;
    public UISprite bgComponent;
    public UISprite armorBgComponent;
    /// <summary>
    /// Effect created by SetBufferEffect under battleLayer4; replaced on each call and destroyed in
    /// UnLoadBuffers.
    /// </summary>
    GameObject bufferObject = null;
    /// <summary>
    /// Saved at the start of PlayAtkAnim and written back by OnAtkTweenEnd, so tweens that move the
    /// monster leave it where it started.
    /// </summary>
    Vector3 mBeforeAtkAniPosition;
    /// <summary>
    /// Result of the latest HitSamples roll.
    /// </summary>
    protected bool hitFlag;

    /// <summary>
    /// The getter never returns null or empty. The setter writes straight into avatarComponent, so
    /// it needs that widget to be assigned.
    /// </summary>
    public string AvatarName {
        get {
            return string.IsNullOrEmpty(avatarName) ? "default_monster" : avatarName;
        }
        set {
            avatarName = value;
            if (string.IsNullOrEmpty(value)) {
                avatarComponent.spriteName = "default_monster";
            }
            else {
                avatarComponent.spriteName = value;
            }
        }
    }

    /// <summary>
    /// PlayAtkAnim plays every tween in this list together, and StopAllAnim disables them.
    /// </summary>
    public List<UITweener> attackTweenList = new List<UITweener>();
    public List<UITweener> beAttackTweenList = new List<UITweener>();
    public List<UITweener> dodgeTweenList = new List<UITweener>();

    /// <summary>
    /// Set only by CheckIsShowMagicTag. It picks the npc_bg_003 background, sends mana on death and
    /// adds the magic entry to the tooltip.
    /// </summary>
    public bool isHasMagicTag = false;
    public bool IsDropMagic {
        get {
            return isHasMagicTag;
        }
    }

    /// <summary>
    /// When false, DoDiedWork gives no souls for this monster.
    /// </summary>
    protected bool isHasSoul = true;
    public bool IsDropSoul {
        get { return isHasSoul; }
        set { isHasSoul = value; }
    }

    /// <summary>
    /// Multiplier on the hit rate in HitSamples: it becomes 2 after a miss and goes back to 1 after
    /// a hit made once both rounds are complete.
    /// </summary>
    protected float hitExtra = 1.0f;
    /// <summary>
    /// Shared by all monsters. DoMonstersRound counts the remote attackers from this list. Entries
    /// are removed on death and when RemoveAllAffix turns a remote monster into a close one.
    /// </summary>
    public static List<MonsterBase> remoteMonsterList = new List<MonsterBase>();

    /// <summary>
    /// Row and column are joined with no separator, so row 2, column 3 gives "monster_23".
    /// </summary>
    public static string GetMonsterObjName(int row, int col) {
        return "monster_" + row + col;
    }

    public void SetType(MonsterType type) {
        monsterType = type;
    }

    /// <summary>
    /// Keeps the base class's new count in the inherited field as well as returning it.
    /// </summary>
    public override int InactiveDec() {
        inactiveStateCount = base.InactiveDec();
        return inactiveStateCount;
    }

    public override void ChangeState(ActorState state, bool isForceDied = false) {
        base.ChangeState(state, isForceDied);
    }
    /// <summary>
    /// Can only turn the tag on; a failed roll leaves any earlier true value in place.
    /// </summary>
    protected void CheckIsShowMagicTag() {
        if (CommonUtils.CheckRate(GameMacro.manaDropRate)) {
            isHasMagicTag = true;
        }
    }

    protected override void Awake() {
        base.Awake();
    }

    /// <summary>
    /// Always passes false for isInitBase, whatever the caller sent. The result is then clamped by
    /// ClampAttr, and the damage label is refreshed from the recomputed damage.
    /// </summary>
    public override void InitAttr(bool isRest, bool isInitEquip, bool isInitBase = false) {
        base.InitAttr(isRest, isInitEquip, false);

        finalAttr = (ActorAttribute)ClampAttr(finalAttr);
        dmgComponent.text = GetDamgeVal().ToString();
    }

    /// <summary>
    /// Magic attack against any other mode, crossed with close range against any other range,
    /// selects one of four icon names.
    /// </summary>
    string GetAttackTypeSpriteName() {
        string spriteName = null;
        if (attackMode == AttackMode.eMagicAttack) {
            if (rangeMode == AttackRange.eClose) {
                spriteName = "attackTypeMagicClose";
            }
            else {
                spriteName = "attackTypeMagicRemote";
            }
        }
        else {
            if (rangeMode == AttackRange.eClose) {
                spriteName = "attackTypePhysicClose";
            }
            else {
                spriteName = "attackTypePhysicRemote";
            }
        }
        return spriteName;
    }

    /// <summary>
    /// Order matters here. The labels and icons are filled first, the monster-book check comes
    /// next, and the method returns early if the hero is dead. Only after that are skills and
    /// affixes attached, attributes recomputed, the monster placed through Reappear and isInit set.
    /// </summary>
    protected override void Start() {
        base.Start();

        // The magic tag is rolled once per monster, here, unless GameData bans magic drops.
        if (!GameData.isBanMagicDrop) {
            CheckIsShowMagicTag();
        }

        hpComponent.text = maxAttr.hp.ToString();
        armorComponent.text = curArmor.ToString();
        avatarComponent.spriteName = AvatarName;
        bgComponent.spriteName = GetMonsterBgNameByType(monsterLvlType, IsDropMagic);
        attackTypeComponent.spriteName = GetAttackTypeSpriteName();

        // Only normal monsters outside the tutorial, seen while the hero lives, are recorded in
        // the monster book.
        if (monsterLvlType == MonsterLevelType.eNormal && Hero.GetCurHero().state != ActorState.eDied && GameData.curSceneType != SceneType.eTutorial) {
            if (!MonsterDatabase.CheckInMonsterBook(id)) {
                MonsterDatabase.AddToMonsterBook(id);
                isShowInfo = true;
            }
        }

        // Returning here skips skill and affix setup, Reappear and isInit, so any ArmorEnhanceEx
        // coroutine waiting on isInit keeps waiting.
        if (Hero.GetCurHero().state == ActorState.eDied) {
            return;
        }

        if (isShowInfo) {
            OnRightClick();
        }

        //skills
        for (int i = 0; i < skillList.Count; i++) {
            // The cast requires each skillList entry to be a MonsterActiveSkillAttribute or null.
            // The created skill object is not kept here; it only receives its attribute and its
            // owner.
            MonsterActiveSkillAttribute skillAttr = (MonsterActiveSkillAttribute)skillList[i];
            if (skillAttr != null) {
                MonsterSkillBase skillBase = MonsterSkillFactory.GenerateByType(skillAttr.skillType);
                if (skillBase != null) {
                    skillBase.SetSkillAttr(skillAttr);
                    skillBase.SetOwner(this);
                }
            }
        }

        //affixs
        for (int i = 0; i < affixList.Count; i++) {
            MonsterAffixAttribute affixAttr = (MonsterAffixAttribute)affixList[i];
            if (affixAttr != null) {
                AffixSkillBase affixBase = MonsterAffixFactory.GenerateByType(affixAttr.type);
                if (affixBase != null) {
                    affixBase.SetAffixAttr(affixAttr);
                    affixBase.SetOwner(this);
                    // Affixes flagged as targeting themselves get this monster as their target;
                    // other affixes are left without one here.
                    if (affixBase.isTargetSelf) {
                        affixBase.SetTarget(this);
                    }
                }
            }
        }

        // Attributes are recomputed after skills and affixes are attached. Hp is then capped at
        // 999 and the damage label is refreshed again.
        InitAttr(true, false, false);
        CommonUtils.ClampMaximum2Int(ref finalAttr.hp, 999);
        dmgComponent.text = GetDamgeVal().ToString();
        if (wave != null) {
            AudioManager.GetInstance().PlayMonsterCry(wave);
        }
        // Waits for the NGUI panel to exist before rebuilding draw calls; see RefreshPanel.
        StartCoroutine(RefreshPanel());
        // Reappear registers the monster as visible and takes its grid cell. isInit is set last,
        // which releases the waiting ArmorEnhanceEx coroutines.
        Reappear();
        isInit = true;
    }

    /// <summary>
    /// Keeps dodgeRate between 0 and 0.5 and stops blkRate and criticalAtkRate from going below 0,
    /// with no upper limit on those two. For example, a dodge of 0.7 becomes 0.5 and -0.1 becomes
    /// 0. The object passed in is changed and then returned.
    /// </summary>
    public BaseAttribute ClampAttr(BaseAttribute attr) {
        CommonUtils.ClampMaximum2Float(ref attr.extAttr.dodgeRate, 0.5f);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.dodgeRate, 0);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.blkRate, 0);
        CommonUtils.ClampMinimum2Float(ref attr.extAttr.criticalAtkRate, 0);
        return attr;
    }

    /// <summary>
    /// Yields once per frame until bgComponent has a panel, then rebuilds that panel's draw calls
    /// one time.
    /// </summary>
    IEnumerator RefreshPanel() {
        while (bgComponent.panel == null) {
            yield return 1;
        }
        bgComponent.panel.RebuildAllDrawCalls();
    }

    /// <summary>
    /// Creates the box hidden at the monster's cell and fills it through TreasureManager.SearchTC.
    /// It is shown only if it ends up with equipment, coins or token coins. Otherwise the cell goes
    /// back to usableGridList, the box is destroyed and DropBlood gets a chance.
    /// </summary>
    public void DropTreasureBox() {
        GameObject objPrefab = Resources.Load(GameData.GetBattlePrefabPath("treasure_box_in_main_game")) as GameObject;
        GameObject obj = Instantiate(objPrefab) as GameObject;
        obj.name = "treasure_box_" + matrixPos.x + matrixPos.y;
        obj.transform.parent = GameData.GetLayerByName("battleLayer2").transform;
        obj.transform.localPosition = transform.localPosition;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(false);
        UISprite sprite = obj.GetComponent<UISprite>();
        if (sprite != null) {
            sprite.depth = 1;
        }

        TreasureBoxMainGame treasureObj = obj.GetComponent<TreasureBoxMainGame>();
        // The advance flag is set before SearchTC runs, so elite and boss boxes are filled as
        // advanced boxes.
        if (monsterLvlType == MonsterLevelType.eElite || monsterLvlType == MonsterLevelType.eBoss) {
            treasureObj.attr.isAdvanceBox = true;
        }
        if (treasureObj != null) {
            treasureObj.matrixPos = this.matrixPos;
            treasureObj.FitPosition();
            TreasureManager.SearchTC(this, this.tcId, treasureObj.attr);
        }

        if (treasureObj.attr.equipList.Count != 0 || treasureObj.attr.coinNum != 0 || treasureObj.attr.tokenCoins != 0) {
            obj.SetActive(true);
            treasureObj.SetOccupancy();
        }
        else {
            // No box occupies the cell, so it is returned to the pool of free grid cells.
            GameData.usableGridList.Add(matrixPos);
            NGUITools.Destroy(obj);

            DropBlood();
        }
    }
    /// <summary>
    /// The chance is the hero skill's trigger rate plus this monster's bloodDropRate: 0.1 plus 0.05
    /// gives 0.15, checked only while HeroBloodGiftSkill is enabled.
    /// </summary>
    protected void DropBlood() {
        if (HeroBloodGiftSkill.isEnable && CommonUtils.CheckRate(HeroBloodGiftSkill.triggerRate + this.bloodDropRate)) {
            InteractivePool.GenerateBlood(MatrixPos, true);
        }
    }

    /// <summary>
    /// Static variant for drops not tied to a live monster. It skips SearchTC and sets only the
    /// coin count, so with coins left at 0 and the other two fields empty the box is destroyed and
    /// the cell freed.
    /// </summary>
    public static void ForceDropTreasureBox(Vector2 matrixPos, Vector3 localPosition, int coins = 0) {
        GameObject objPrefab = Resources.Load(GameData.GetBattlePrefabPath("treasure_box_in_main_game")) as GameObject;
        GameObject obj = Instantiate(objPrefab) as GameObject;
        obj.name = "treasure_box_" + matrixPos.x + matrixPos.y;
        obj.transform.parent = GameData.GetLayerByName("battleLayer2").transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(false);
        UISprite sprite = obj.GetComponent<UISprite>();
        if (sprite != null) {
            sprite.depth = 1;
        }

        TreasureBoxMainGame treasureObj = obj.GetComponent<TreasureBoxMainGame>();
        if (treasureObj != null) {
            treasureObj.matrixPos = matrixPos;
            treasureObj.FitPosition();
            treasureObj.attr.coinNum = coins;
        }

        if (treasureObj.attr.equipList.Count != 0 || treasureObj.attr.coinNum != 0 || treasureObj.attr.tokenCoins != 0) {
            obj.SetActive(true);
            treasureObj.SetOccupancy();
        }
        else {
            GameData.usableGridList.Add(matrixPos);
            NGUITools.Destroy(obj);
        }
    }

    /// <summary>
    /// Spawns a key on the monster's cell only when isHasKey is set, and returns whether it did so.
    /// </summary>
    protected bool DropKey() {
        if (isHasKey) {
            GameObject objPrefab = Resources.Load(GameData.GetBattlePrefabPath("key")) as GameObject;
            GameObject obj = Instantiate(objPrefab) as GameObject;
            obj.name = "key_" + matrixPos.x + matrixPos.y;
            obj.transform.parent = GameData.GetLayerByName("battleLayer2").transform;
            obj.transform.localPosition = transform.localPosition;
            obj.transform.localScale = Vector3.one;
            Key key = obj.GetComponent<Key>();
            key.MatrixPos = MatrixPos;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Runs once, from Update, when the monster is in the died state. Its last step deactivates the
    /// GameObject, which stops further Update calls.
    /// </summary>
    protected virtual void DoDiedWork() {
        if (needDiedFx) {
            SkillFxManager.MonsterBeDieFx(this);
        }

        // A dropped key replaces the treasure box: hasKey blocks DropTreasureBox below.
        bool hasKey = DropKey();

        // In the arena, drops and per-level kill counters are skipped and the monster is only
        // taken off the arena list.
        if (!GameData.isInArena) {
            // A box drops only on a natural death outside boss battles and the tutorial, with no
            // key, and when RuneStoneManager.SearchRS returns false.
            if (!isForceDied && !GameData.isBossBattle && !hasKey && GameData.curSceneType != SceneType.eTutorial && RuneStoneManager.SearchRS(this) == false) {
                DropTreasureBox();
            }
            if (GameData.curSceneType == SceneType.eMain) {
                GameData.curLvlKilledMonsterCount++;
            }
            else {
                SubSceneManager.curSceneKilledMonsterCount++;
            }
        }
        else {
            GameData.arenaMonsterList.Remove(this);
        }

        // Sub-monsters leave no skull and give no souls; every other level type marks a skull on
        // its cell.
        if (monsterLvlType != MonsterLevelType.eSubMonster) {
            ElementsFactory.GenerateSkull(this);
            GameData.SetSkull(matrixPos, true);
            if (isHasSoul && !isForceDied) {
                int soulCount = GetSoulCount();
                GiveSoul(this, this.transform, soulCount);
            }
        }

        Hero hero = Hero.GetCurHero();
        // Rewards need a living hero and a death that was not forced.
        if (hero != null && hero.state != ActorState.eDied && !isForceDied) {
            // Experience goes only to kills that are neither sub-monsters nor bosses. Those two
            // types instead give mana if tagged, or else get a 0.3 chance to drop blood.
            if (monsterLvlType != MonsterLevelType.eSubMonster && monsterLvlType != MonsterLevelType.eBoss) {
                hero.AddExp(CalculateExp(hero.level));
                if (isHasMagicTag) {
                    GiveMana(this, this.transform);
                }
            }
            else {
                if (isHasMagicTag) {
                    GiveMana(this, this.transform);
                }
                else if (CommonUtils.CheckRate(0.3f)) {
                    InteractivePool.GenerateBlood(matrixPos, true);
                }
            }
        }
        // The kill counters that hero skills read are raised here, for every death including
        // forced ones.
        GameData.visiableMonsterList.Remove(this);
        GameData.killedMonsterCount++;
        HeroLifeRestoreSkill.killCount++;
        HeroLifeRestoreByRateSkill.killCount++;
        if (rangeMode == AttackRange.eRemote) {
            remoteMonsterList.Remove(this);
        }

        // Kills in an eSubCommon scene score double for normal and elite monsters.
        int tmpRate = 1;
        if (GameData.curSceneType == SceneType.eSubCommon) {
            tmpRate = 2;
        }

        DataStatistics.data.curLvlKilledMonsters++;
        switch (this.monsterLvlType) {
            case MonsterLevelType.eBoss:
                DataStatistics.data.killBossMonsterCounts++;
                DataStatistics.data.killBossMonsterScores += GetDropScores();
                break;
            case MonsterLevelType.eElite:
                // Elite and normal scores stop counting once the level's kill count passes
                // GameMacro.maxMonstersKillInOneLvl; boss kills always count.
                if (DataStatistics.data.curLvlKilledMonsters <= GameMacro.maxMonstersKillInOneLvl) {
                    DataStatistics.data.killEliteMonsterCounts++;
                    DataStatistics.data.killEliteMonsterScores += (2 * GetDropScores() * tmpRate);
                }
                // Achievement checks use the affix overlap counters as they stand when this elite
                // dies.
                if (EtchAffix.overlapCount >= 40) {
                    SteamWork.GetInstance().UnlockAchievement(AchType.eACH32);
                }
                if (WeakenAffix.overlapCount >= 15) {
                    SteamWork.GetInstance().UnlockAchievement(AchType.eACH38);
                }
                if (CurseAffix.overlapCount >= 20) {
                    SteamWork.GetInstance().UnlockAchievement(AchType.eACH40);
                }
                if (this.rangeMode == AttackRange.eRemote) {
                    SteamWork.GetInstance().UnlockAchievement(AchType.eACH47);
                }
                if (IsHasBuffState(ActorBuffState.eEliteHp2Atk)) {
                    SteamWork.GetInstance().UnlockAchievement(AchType.eACH64);
                }
                if (IsHasBuffState(ActorBuffState.eEliteGridLock)) {
                    SteamWork.GetInstance().UnlockAchievement(AchType.eACH65);
                }
                break;
            case MonsterLevelType.eNormal:
            case MonsterLevelType.eSubMonster:
                if (DataStatistics.data.curLvlKilledMonsters <= GameMacro.maxMonstersKillInOneLvl) {
                    DataStatistics.data.killNormalMonsterCounts++;
                    DataStatistics.data.killNormalMonsterScores += GetDropScores() * tmpRate;
                }
                break;
        }
        if (this.rangeMode == AttackRange.eRemote) {
            DataStatistics.data.killRemoteMonsterCounts++;
        }

        RandomTask.SendMonsterBeDied(this);

        // All three round flags are set to true so that PlayAtkAnim and PlayBeAtkAnim see the
        // round as ended.
        isRoundEnd = true;
        isAtkRoundEnd = true;
        isBeAtkRoundEnd = true;

        UnLoadBuffers();

        // && binds tighter than ||, so there are three cases. A close monster not acting first
        // that is engaged with either actor; a remote monster not acting first with an attacker;
        // or a remote monster with neither link. Any of these forces CheckRoundEnd to take this
        // monster out of the pending count.
        if (rangeMode != AttackRange.eRemote && actionSeq != ActionSquence.eFirst && (beAttackActor != null || attackActor != null)
            || rangeMode == AttackRange.eRemote && actionSeq != ActionSquence.eFirst && attackActor != null
            || rangeMode == AttackRange.eRemote && beAttackActor == null && attackActor == null) {
            CheckRoundEnd(true);
        }
        // Once the last visible monster is gone, the hero's round is marked complete.
        if (GameData.visiableMonsterList.Count == 0) {
            Hero.isRoundCompleted = true;
        }

        // Finds the grid-blocking event affix owned by this monster, if any; the last match wins,
        // and it is force-uninitialised.
        AllGridBlockAffix affixObj = null;
        foreach (EventAffixBase affix in GameData.eventList) {
            AllGridBlockAffix autoWorkObj = affix as AllGridBlockAffix;
            if (autoWorkObj != null && autoWorkObj.owner == this) {
                affixObj = autoWorkObj;
            }
        }
        if (affixObj != null) {
            affixObj.ForceUninit();
        }
        // Affixes are removed before GameData.EventWork runs, so the event pass no longer sees
        // this monster's affixes.
        RemoveAllAffix();

        GameData.EventWork();
        gameObject.SetActive(false);
    }

    protected void CheckClearAllMonster() {
    }

    /// <summary>
    /// A boss sub-monster that reaches the died state is revived at 1 hp and petrified instead of
    /// dying, then GameData.AutoWork runs.
    /// </summary>
    protected override void Update() {
        base.Update();
        if (state == ActorState.eDied) {
            if (!isBossSubMonster) {
                DoDiedWork();
            }
            else {
                state = ActorState.eAlive;
                finalAttr.hp = 1;
                AddDebuffState(ActorDebuffState.ePetrochemical, true);
                GameData.AutoWork();
            }
        }
        else {
            // The label is rewritten only when its parsed value differs, so unchanged numbers are
            // not reassigned every frame.
            if (hpComponent) {
                int tmp = int.Parse(hpComponent.text);
                if (tmp != finalAttr.hp) {
                    hpComponent.text = finalAttr.hp.ToString();
                }
            }
            if (armorComponent) {
                int tmp = int.Parse(armorComponent.text);

                if (tmp != curArmor) {
                    armorComponent.text = curArmor.ToString();
                }
                // The armor widgets are hidden here but not shown again by Update if armor later
                // rises.
                if (curArmor <= 0) {
                    armorComponent.gameObject.SetActive(false);
                    armorBgComponent.gameObject.SetActive(false);
                }
            }
            ChangeCompColor();
        }
    }

    /// <summary>
    /// For each of damage, armor and hp, a debuff takes precedence over the matching buff: red for
    /// a debuff, green for a buff, white for neither.
    /// </summary>
    protected void ChangeCompColor() {
        if (IsHasDebuffState(ActorDebuffState.eAtkDown)) {
            dmgComponent.color = Color.red;
        }
        else if (IsHasBuffState(ActorBuffState.eAtkUp)) {
            dmgComponent.color = Color.green;
        }
        else {
            dmgComponent.color = Color.white;
        }

        if (IsHasDebuffState(ActorDebuffState.eArmorSunder)) {
            armorComponent.color = Color.red;
        }
        else if (IsHasBuffState(ActorBuffState.eDefUp)) {
            armorComponent.color = Color.green;
        }
        else {
            armorComponent.color = Color.white;
        }

        if (IsHasDebuffState(ActorDebuffState.eHpDown)) {
            hpComponent.color = Color.red;
        }
        else if (IsHasBuffState(ActorBuffState.eHpUp)) {
            hpComponent.color = Color.green;
        }
        else {
            hpComponent.color = Color.white;
        }
    }

    /// <summary>
    /// For example, monster level 3 on current level 5 with sceneMode 2 gives 3 × 5 × 2 = 30.
    /// </summary>
    public virtual int GetDropScores() {
        return level * GameData.GetCurrentLevel() * (int)GameData.sceneMode;
    }

    /// <summary>
    /// A living monster that can be hurt reopens the hero's round before attacking. After an
    /// animated attack, CheckRoundEnd lowers the pending count, except for remote monsters that
    /// cannot be hurt.
    /// </summary>
    public override bool Attack(Actor target, bool withAttackAni = true) {
        if (state == ActorState.eAlive && !IsHasBehaviorState(ActorBehaviorState.eCanNotHurt)) {
            Hero.isRoundCompleted = false;
        }

        bool result = base.Attack(target, withAttackAni);

        if (withAttackAni) {
            if (rangeMode != AttackRange.eRemote || rangeMode == AttackRange.eRemote && !IsHasBehaviorState(ActorBehaviorState.eCanNotHurt)) {
                CheckRoundEnd();
            }
        }

        return result;
    }

    /// <summary>
    /// The actor argument is replaced by this when forwarded to the base class. The switch then
    /// picks the hit effect and sound. Dodge, block and immune play their sounds whatever needSound
    /// is.
    /// </summary>
    public override void AttackStatus(BeAttackStatusType status, Actor actor, Actor enemy, int dmg, float mgRate, bool needSound, MagicType magicType) {
        base.AttackStatus(status, this, enemy, dmg, mgRate, needSound, magicType);

        switch (status) {
            case BeAttackStatusType.ePhysicalHit:
                DebugInfo.SetLoseInfo("Monster Lose:" + dmg + ", MG :" + mgRate, false);
                if (enemy != null && enemy.IsCriticalAttack()) {
                    SkillFxManager.MonsterBePhysicalCriticalAttack(this);
                    if (needSound) {
                        AudioManager.GetInstance().PlayPhysicalCriticalMonster();
                    }
                }
                else {
                    SkillFxManager.MonsterBePhysicalAttack(this);
                    if (needSound) {
                        AudioManager.GetInstance().PlayPhysicalAttackMonster();
                    }
                }
                break;
            // Critical and normal magic hits share the same effect and differ only in the sound
            // played.
            case BeAttackStatusType.eMagicalHit:
                DebugInfo.SetLoseInfo("Monster Lose:" + dmg + ", Magic Attack", false);
                if (enemy != null && enemy.IsCriticalAttack()) {
                    SkillFxManager.MonsterBeMagicAttack(this, magicType);
                    if (needSound) {
                        AudioManager.GetInstance().PlayMagicCriticalMonster();
                    }
                }
                else {
                    SkillFxManager.MonsterBeMagicAttack(this, magicType);
                    if (needSound) {
                        AudioManager.GetInstance().PlayMagicAttackMonster();
                    }
                }
                break;
            case BeAttackStatusType.eDodge:
                DebugInfo.SetLoseInfo("Monster Dodge", false);
                SkillFxManager.BeMissFx(false, transform.localPosition);
                AudioManager.GetInstance().PlayAttackMonsterMiss();
                break;
            case BeAttackStatusType.eBlock:
                DebugInfo.SetLoseInfo("Monster Block", false);
                AudioManager.GetInstance().PlayAttackBlock();
                SkillFxManager.BeBlockFx(false, transform.localPosition);
                break;
            case BeAttackStatusType.eImmune:
                Debug.Log(actorName + " Immuned");
                SkillFxManager.BeImmuneFx(transform.localPosition);
                AudioManager.GetInstance().PlayAttackMonsterMiss();
                break;
            case BeAttackStatusType.eArmor:
                // Converts the armor label's position into battleLayer2 space so the
                // absorbed-damage number appears over the armor icon.
                Vector3 pos = GameData.GetLayerByName("battleLayer2").transform.InverseTransformPoint(transform.TransformPoint(armorComponent.transform.localPosition));
                bool isCritical = false;
                if (enemy != null) {
                    isCritical = enemy.FinalAttr.isCritical;
                }
                infoQueue.Enqueue(new InfoShowObject(pos, dmg + "", Color.white, false, isCritical));
                AudioManager.GetInstance().PlayAttackShield();
                break;
        }
    }

    /// <summary>
    /// Recomputes damage with no equipment slot and a partial calculation, then caps it at 999 for
    /// the label.
    /// </summary>
    public int GetDamgeVal() {
        CalculateDmg(EquipSlot.eUnknow, false);
        CommonUtils.ClampMaximum2Int(ref finalAttr.damage, 999);
        return finalAttr.damage;
    }

    public override float GetFixCritical() {
        return 2f;
    }

    /// <summary>
    /// Adds the flat dmgExtra, then keeps the result between 1 and 999. For example, base 0 with
    /// dmgExtra -3 gives -3, which is raised to 1.
    /// </summary>
    protected override void CalculateDmg(EquipSlot attackHand, bool isFullCalculate = true) {
        base.CalculateDmg(attackHand, isFullCalculate);

        finalAttr.damage = finalAttr.damage + maxAttr.extAttr.dmgExtra;
        if (finalAttr.damage <= 0) {
            finalAttr.damage = 1;
        }
        CommonUtils.ClampMaximum2Int(ref finalAttr.damage, 999);
    }

    /// <summary>
    /// The rate is multiplied by hitExtra and capped at 1. After a miss, 0.6 × 2 = 1.2 becomes 1,
    /// so the next roll passes whenever CheckRate passes at rate 1.
    /// </summary>
    protected override bool HitSamples(float rate) {
        float value = rate * hitExtra;
        if (value > 1) {
            value = 1;
        }

        if (CommonUtils.CheckRate(value)) {
            hitFlag = true;
            if (Hero.isRoundCompleted && isRoundCompleted) {
                hitExtra = 1;
            }
        }
        else {
            hitFlag = false;
            hitExtra = 2f;
        }
        return hitFlag;
    }

    /// <summary>
    /// The gap is the hero's level minus the monster's. A gap of 1 or less, or any negative gap,
    /// gives full experience; 2, 3 and 4 give 81%, 62% and 24%, rounded up; 5 or more gives 50%.
    /// For example, giveExp 10 with hero level 7 and monster level 4 gives ceil(6.2) = 7, plus
    /// GameData.extraExp unless carryover is banned.
    /// </summary>
    public virtual int CalculateExp(int enemyLvl) {
        int bestAreaCount = enemyLvl - level;
        int exp = 0;
        if (bestAreaCount <= 1) {
            exp = this.giveExp;
        }
        else if (bestAreaCount == 2) {
            exp = Mathf.CeilToInt(this.giveExp * 0.81f);
        }
        else if (bestAreaCount == 3) {
            exp = Mathf.CeilToInt(this.giveExp * 0.62f);
        }
        else if (bestAreaCount == 4) {
            exp = Mathf.CeilToInt(this.giveExp * 0.24f);
        }
        else {
            exp = Mathf.CeilToInt(this.giveExp * 0.5f);
        }

        exp += GameData.isBanCarryover ? 0 : GameData.extraExp;

        return exp;
    }

    /// <summary>
    /// The "Affix:" heading is added only when there is at least one affix or skill. Affix names
    /// come before skill names, and the text is logged as well as returned.
    /// </summary>
    public string GetDetail() {
        string detail = "Detail:\n";
        detail += "    " + actorDetail + "\n\n";
        if (affixList.Count > 0 || skillList.Count > 0) {
            detail += "Affix:\n";
        }

        for (int i = 0; i < affixList.Count; i++) {
            MonsterAffixAttribute attr = (MonsterAffixAttribute)affixList[i];
            if (attr != null) {
                detail += "    " + attr.affixName + "\n";
            }
        }

        for (int i = 0; i < skillList.Count; i++) {
            MonsterActiveSkillAttribute attr = (MonsterActiveSkillAttribute)skillList[i];
            if (attr != null) {
                detail += "    " + attr.skillName + "\n";
            }
        }

        Debug.Log(detail);
        return detail;
    }

    /// <summary>
    /// One "name:detail" line per affix and then per skill, after the actor description.
    /// </summary>
    public string GetTipDetail() {
        string detail = actorDetail + "\n\n";

        for (int i = 0; i < affixList.Count; i++) {
            MonsterAffixAttribute attr = (MonsterAffixAttribute)affixList[i];
            if (attr != null) {
                detail += attr.affixName + ":" + attr.affixDetail + "\n";
            }
        }

        for (int i = 0; i < skillList.Count; i++) {
            MonsterActiveSkillAttribute attr = (MonsterActiveSkillAttribute)skillList[i];
            if (attr != null) {
                detail += attr.skillName + ":" + attr.skillDetail + "\n";
            }
        }
        Debug.Log(detail);
        return detail;
    }

    public bool IsInSheepStatus() {
        return debuffStateList.Contains(ActorDebuffState.eSheep);
    }

    public bool IsInAllAffixLoseStatus() {
        return debuffStateList.Contains(ActorDebuffState.eAllAffixLose);
    }

    /// <summary>
    /// A sheep-state monster shows nothing. The remote and magic entries are added before the
    /// all-affix-lose check, so those two still show while affixes are lost.
    /// </summary>
    public virtual List<CommonTooltipMonsterSkillAttribute> GetToolTipDetail() {
        List<CommonTooltipMonsterSkillAttribute> list = new List<CommonTooltipMonsterSkillAttribute>();
        if (IsInSheepStatus()) {
            return list;
        }
        if (rangeMode == AttackRange.eRemote) {
            CommonTooltipMonsterSkillAttribute tmp = new CommonTooltipMonsterSkillAttribute();
            tmp.name = Localization.Get("cm_remote_affix_name");
            tmp.detail = Localization.Get("cm_remote_affix_detail");
            list.Add(tmp);
        }
        if (isHasMagicTag) {
            CommonTooltipMonsterSkillAttribute tmp = new CommonTooltipMonsterSkillAttribute();
            tmp.name = Localization.Get("cm_magic_affix_name");
            tmp.detail = Localization.Get("cm_magic_affix_detail");
            list.Add(tmp);
        }
        if (IsInAllAffixLoseStatus()) {
            return list;
        }

        for (int i = 0; i < affixList.Count; i++) {
            MonsterAffixAttribute attr = (MonsterAffixAttribute)affixList[i];
            if (attr != null) {
                CommonTooltipMonsterSkillAttribute tmp = new CommonTooltipMonsterSkillAttribute();
                tmp.name = attr.affixName;
                tmp.detail = attr.affixDetail;
                list.Add(tmp);
            }
        }

        for (int i = 0; i < skillList.Count; i++) {
            MonsterActiveSkillAttribute attr = (MonsterActiveSkillAttribute)skillList[i];
            if (attr != null) {
                CommonTooltipMonsterSkillAttribute tmp = new CommonTooltipMonsterSkillAttribute();
                tmp.name = attr.skillName;
                tmp.detail = attr.skillDetail;
                list.Add(tmp);
            }
        }
        return list;
    }

    public string GetSpriteName() {
        return AvatarName;
    }

    /// <summary>
    /// Sets the puppet's base hp to half this monster's max hp, rounded up (7 gives 4); a null
    /// puppet is ignored.
    /// </summary>
    public void InitPuppet(ref Actor puppet) {
        if (puppet == null) {
            return;
        }

        puppet.baseAttr.hp = Mathf.CeilToInt(maxAttr.hp * 0.5f);
    }

    /// <summary>
    /// Number of monsters whose attacks must still end before the hero's round can close;
    /// DoMonstersRound resets it.
    /// </summary>
    public static int curMonsterCount = 0;
    /// <summary>
    /// Monster-side round flag, separate from Hero.isRoundCompleted.
    /// </summary>
    public static bool isRoundCompleted = true;

    /// <summary>
    /// Each call while the round is open, or any forced call, lowers the count by one. When it
    /// reaches zero or below, the round closes and the hero's round end runs. With two attackers
    /// the count goes 2 to 1 to 0, and the second call closes the round.
    /// </summary>
    public override void CheckRoundEnd(bool isForce = false) {
        if (!isRoundCompleted || isForce) {
            curMonsterCount--;
            if (curMonsterCount <= 0) {
                isRoundCompleted = true;
                Hero.GetCurHero().CheckRoundEnd();
                Hero.ClearRoundArgsStart();
            }
        }
    }

    /// <summary>
    /// Starts all attack tweens at once and waits for the longest one (0.2 and 0.5 give 0.5
    /// seconds) before running the base animation. If isRoundEnd becomes true, for example through
    /// DoDiedWork, the loop stops and the wait is skipped.
    /// </summary>
    public override IEnumerator PlayAtkAnim(bool checkRoundend = true) {
        if (checkRoundend) {
            isRoundEnd = false;
        }
        float duration = 0;
        mBeforeAtkAniPosition = transform.localPosition;
        for (int i = 0; i < attackTweenList.Count; i++) {
            if (isRoundEnd) {
                break;
            }
            UITweener tweener = attackTweenList[i];
            TweenPosition tweenPos = tweener as TweenPosition;
            if (tweenPos != null) {
                tweenPos.OnFirstReset();
            }

            if (tweener != null) {
                tweener.ResetToBeginning();
                tweener.PlayForward();
                if (tweener.duration > duration) {
                    duration = tweener.duration;
                }
            }
        }
        if (!isRoundEnd) {
            yield return new WaitForSeconds(duration);
            yield return StartCoroutine(base.PlayAtkAnim(checkRoundend));
            if (checkRoundend) {
                isRoundEnd = true;
            }
        }
        yield return 0;
    }

    /// <summary>
    /// Puts the monster back at the position recorded when PlayAtkAnim began.
    /// </summary>
    public void OnAtkTweenEnd() {
        transform.localPosition = mBeforeAtkAniPosition;
    }

    protected override void DoCanNotBeHurtedWork(bool isBeatBack, Actor enemy) {
        base.DoCanNotBeHurtedWork(isBeatBack, enemy);
    }

    /// <summary>
    /// A beat-back reopens the round before the base animation runs. A plain hit marks the round
    /// ended after the animation.
    /// </summary>
    public override IEnumerator PlayBeAtkAnim(bool isBeatBack) {
        if (isBeatBack) {
            isRoundEnd = false;
        }
        yield return StartCoroutine(base.PlayBeAtkAnim(isBeatBack));
        if (!isBeatBack) {
            isRoundEnd = true;
            Debug.Log("check isRoundEnd => true, PlayBeAtkAnim");
        }
        yield return 0;
    }

    public override IEnumerator PlayDodgeAnim() {
        yield return StartCoroutine(base.PlayDodgeAnim());
    }

    /// <summary>
    /// Returns the prefab path for the debuff's effect, choosing by size type or boss status;
    /// unlisted states give string.Empty. The stun and attack-sunder cases also set the effect's
    /// offset through addPosition.
    /// </summary>
    public override string GetDebuffObjName(ActorDebuffState type, ref Vector3 addPosition) {
        string spName = string.Empty;
        switch (type) {
            case ActorDebuffState.eStun:
                spName = GameData.GetSpriteSheetAnimationPrefabPath("yun_ani");
                addPosition.x = 0;
                addPosition.y = 10f;
                break;
            case ActorDebuffState.eSleep:
                spName = GameData.GetFxPrefabPath("sleep");
                break;
            case ActorDebuffState.eFrost:
                if (sizeType == MonsterSizeType.eSmall) {
                    spName = GameData.GetSpriteSheetAnimationPrefabPath("ice_ani");
                }
                else if (sizeType == MonsterSizeType.eMedium) {
                    spName = GameData.GetSpriteSheetAnimationPrefabPath("ice_ani_medium");
                }
                else if (sizeType == MonsterSizeType.eLarge) {
                    spName = GameData.GetSpriteSheetAnimationPrefabPath("ice_ani_large");
                }
                break;
            case ActorDebuffState.ePetrochemical:
                if (sizeType == MonsterSizeType.eSmall) {
                    spName = GameData.GetSpriteSheetAnimationPrefabPath("stone_ani");
                }
                else if (sizeType == MonsterSizeType.eMedium) {
                    spName = GameData.GetSpriteSheetAnimationPrefabPath("stone_ani_medium");
                }
                else if (sizeType == MonsterSizeType.eLarge) {
                    spName = GameData.GetSpriteSheetAnimationPrefabPath("stone_ani_large");
                }
                break;
            case ActorDebuffState.ePoison:
                if (monsterLvlType == MonsterLevelType.eBoss) {
                    spName = GameData.GetFxWZXPrefabPath("zhongdu_boss");
                }
                else {
                    spName = GameData.GetFxWZXPrefabPath("zhongdu");
                }
                break;
            case ActorDebuffState.eBleed:
                if (monsterLvlType == MonsterLevelType.eBoss) {
                    spName = GameData.GetFxWZXPrefabPath("hurt_boss");
                }
                else {
                    spName = GameData.GetFxWZXPrefabPath("hurt_npc");
                }
                break;
            case ActorDebuffState.eAtkSunder:
                spName = GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_malice_crucible");
                addPosition.x = 5;
                addPosition.y = 7;
                break;
            case ActorDebuffState.eAllAffixLose:
                spName = GameData.GetSpriteSheetAnimationPrefabPath("item_dlc_pale_mask");
                break;
        }
        return spName;
    }

    /// <summary>
    /// Petrifying hides the stat widgets and turns the avatar and background black. Clearing it
    /// shows them again, with the armor background only if armor remains.
    /// </summary>
    public override void SetSpecialOperationForDebuff(bool isOn, ActorDebuffState type) {
        if (type == ActorDebuffState.ePetrochemical) {
            hpComponent.gameObject.SetActive(!isOn);
            dmgComponent.gameObject.SetActive(!isOn);
            armorComponent.gameObject.SetActive(!isOn);
            armorBgComponent.gameObject.SetActive(!isOn && curArmor > 0);
            attackTypeComponent.gameObject.SetActive(!isOn);
            hpSprite.gameObject.SetActive(!isOn);
            avatarComponent.color = isOn ? Color.black : Color.white;
            bgComponent.color = isOn ? Color.black : Color.white;
        }
    }

    /// <summary>
    /// Destroys both the buff effect and the domain effect along with the base buffers.
    /// </summary>
    public override void UnLoadBuffers() {
        base.UnLoadBuffers();
        NGUITools.Destroy(bufferObject);
        NGUITools.Destroy(domainObject);
    }

    /// <summary>
    /// Any existing effect is destroyed first, so at most one exists. It is placed under
    /// battleLayer4 at the monster's current position rather than parented to the monster.
    /// </summary>
    public void SetBufferEffect(bool on) {
        NGUITools.Destroy(bufferObject);
        bufferObject = null;

        if (on) {
            GameObject prefab = Resources.Load(GameData.GetFxPrefabPath("monster_buff")) as GameObject;
            bufferObject = Instantiate(prefab) as GameObject;
            bufferObject.transform.parent = GameData.GetLayerByName("battleLayer4").transform;
            bufferObject.transform.localPosition = transform.localPosition;
            bufferObject.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Unlike the buff effect, the domain effect is parented to the monster and offset by 1 on z.
    /// </summary>
    GameObject domainObject = null;
    public void SetDomainEffect(bool on) {
        NGUITools.Destroy(domainObject);
        domainObject = null;

        if (on) {
            GameObject prefab = Resources.Load(GameData.GetFxPrefabPath("monster_domain")) as GameObject;
            domainObject = Instantiate(prefab) as GameObject;
            domainObject.transform.parent = transform;
            domainObject.transform.localPosition = new Vector3(0, 0, 1);
            domainObject.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Compares affix types as ints; entries whose attr is not a MonsterAffixAttribute are skipped.
    /// </summary>
    protected bool CheckAffix(List<AffixSkillBase> list, int type) {
        foreach (AffixSkillBase skillBase in list) {
            MonsterAffixAttribute affixAttr = skillBase.attr as MonsterAffixAttribute;
            if (affixAttr != null && (int)affixAttr.type == type) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Compares skill types as ints; entries that are not MonsterActiveSkillAttribute are skipped.
    /// </summary>
    public bool IsHasSkill(int type) {
        foreach (object skillItem in skillList) {
            MonsterActiveSkillAttribute skillAttr = skillItem as MonsterActiveSkillAttribute;
            if (skillAttr != null && (int)skillAttr.skillType == type) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The foreach casts every entry, so affixList may hold only MonsterAffixAttribute entries or
    /// nulls.
    /// </summary>
    public bool IsHasAffix(MonsterAffixType type) {
        foreach (MonsterAffixAttribute attr in affixList) {
            if (attr != null && attr.type == type) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Walks autoworkList from the end so that entries dropped during DoUnInit do not shift ones
    /// not yet visited, then empties skillList.
    /// </summary>
    public override void RemoveAllSkills() {
        for (int i = autoworkList.Count - 1; i >= 0; i--) {
            MonsterSkillBase skillBase = autoworkList[i] as MonsterSkillBase;
            if (skillBase != null) {
                skillBase.DoUnInit();
            }
        }
        skillList.Clear();
    }

    /// <summary>
    /// Resets the round counters. A close-range, active, unpetrified target counts as one pending
    /// attacker if it can be hurt. Each eligible remote monster adds one while the hero is not
    /// invisible. For example, a hurtable close target plus two remote attackers gives a count of
    /// 3.
    /// </summary>
    public static void DoMonstersRound(MonsterBase target = null, bool isIgnore = false) {
        Hero hero = Hero.GetCurHero();
        hero.attackActorCount = 0;
        isRoundCompleted = false;
        curMonsterCount = 0;
        bool withAttackAni = false;
        if (target != null && !target.IsHasBehaviorState(ActorBehaviorState.eInActive) && !target.IsHasDebuffState(ActorDebuffState.ePetrochemical) && target.rangeMode != AttackRange.eRemote && !isIgnore) {
            if (!target.IsHasBehaviorState(ActorBehaviorState.eCanNotHurt)) {
                hero.attackActorCount++;
                curMonsterCount++;
            }
            withAttackAni = true;
        }

        foreach (MonsterBase monster in remoteMonsterList) {
            if (monster != null && !monster.IsHasDebuffState(ActorDebuffState.ePetrochemical) && !monster.IsHasBehaviorState(ActorBehaviorState.eInActive)) {
                if (!hero.IsHasBuffState(ActorBuffState.eInvisible)) {
                    if (!(target == monster && isIgnore)) {
                        if (!monster.IsHasBehaviorState(ActorBehaviorState.eCanNotHurt)) {
                            curMonsterCount++;
                        }
                    }
                }
            }
        }

        // Remote attacks are scheduled 0.15 seconds later whenever the list is non-empty, even if
        // none of them were counted.
        if (remoteMonsterList.Count > 0) {
            HelpBehavior.GetInstance().DoRemoteMonsterAttackByDelay(target, withAttackAni, 0.15f);
        }

        // The round completes after a short delay if attacks are ignored, or if nothing is pending
        // and no target has the elite curer affix. Otherwise a round-end timer is started.
        if (isIgnore || (target != null && target.IsHasAffix(MonsterAffixType.eEliteCurer) == false && curMonsterCount == 0) || (target == null && curMonsterCount == 0)) {
            HelpBehavior.GetInstance().CompleteRoundByDelay(0.15f);
        }
        else {
            HelpBehavior.GetInstance().StartRoundEndTimer();
        }
    }

    /// <summary>
    /// Copies every public field of matching name by reflection, skipping fields typed exactly as
    /// Actor. Reference values such as the lists are shared with the target, not cloned.
    /// </summary>
    public void CopyTo(Monster monster) {
        FieldInfo[] fieldS = this.GetType().GetFields();

        for (int i = 0; i < fieldS.Length; i++) {
            if (fieldS[i].FieldType == typeof(Actor)) {
                continue;
            }
            FieldInfo fieldD = monster.GetType().GetField(fieldS[i].Name);
            if (fieldD != null) {
                fieldD.SetValue(monster, fieldS[i].GetValue(this));
            }
        }
    }

    /// <summary>
    /// Elite and boss monsters use npc_bg_002 whatever their magic tag. Only other types with the
    /// tag get npc_bg_003.
    /// </summary>
    public static string GetMonsterBgNameByType(MonsterLevelType type, bool hasMgTag) {
        if (type == MonsterLevelType.eElite) {
            return "npc_bg_002";
        }
        else if (type == MonsterLevelType.eBoss) {
            return "npc_bg_002";
        }
        else if (hasMgTag) {
            return "npc_bg_003";
        }
        return "npc_bg_001";
    }

    /// <summary>
    /// Waits until Start has set isInit, then adds the rounded-up share of maxArmor. For example,
    /// maxArmor 10 and rate -0.25 give ceil(-2.5) = -2; armor never goes below 0.
    /// </summary>
    protected IEnumerator ArmorEnhanceEx(float rate) {
        while (!isInit) {
            yield return 0;
        }
        curArmor += Mathf.CeilToInt(maxArmor * rate);
        if (curArmor < 0) {
            curArmor = 0;
        }
        yield return 0;
    }
    /// <summary>
    /// Dead monsters are ignored; otherwise the change waits for initialisation.
    /// </summary>
    public void ArmorEnhance(float rate) {
        if (state != ActorState.eDied) {
            StartCoroutine(ArmorEnhanceEx(rate));
        }
    }

    /// <summary>
    /// Same as the rate version but adds a fixed amount, still keeping armor at zero or above.
    /// </summary>
    protected IEnumerator ArmorEnhanceEx(int val) {
        while (!isInit) {
            yield return 0;
        }
        curArmor += val;
        if (curArmor < 0) {
            curArmor = 0;
        }
        yield return 0;
    }

    public void ArmorEnhance(int val) {
        if (state != ActorState.eDied) {
            StartCoroutine(ArmorEnhanceEx(val));
        }
    }

    /// <summary>
    /// Only autowork entries whose buffType is eDebuff are uninitialised; buffs stay. The walk goes
    /// from the end for the same reason as RemoveAllSkills.
    /// </summary>
    public void ClearAllBuffDebuff() {
        for (int i = autoworkList.Count - 1; i >= 0; i--) {
            SkillBase skillBase = autoworkList[i] as SkillBase;
            if (skillBase != null && skillBase.buffType == BuffType.eDebuff) {
                skillBase.DoUnInit();
            }
        }
    }

    /// <summary>
    /// Elite and boss monsters give 2 souls; every other type gives 1.
    /// </summary>
    public virtual int GetSoulCount() {
        int count = 1;
        if (monsterLvlType == MonsterLevelType.eElite || monsterLvlType == MonsterLevelType.eBoss) {
            count = 2;
        }
        return count;
    }

    /// <summary>
    /// Souls fly to the hero's SP bar unless GameData finds a restore-lock monster for this one, in
    /// which case they fly to it.
    /// </summary>
    public static void GiveSoul(MonsterBase soulLockMonster, Transform transform, int val = 1) {
        Monster monsterRestore = GameData.FindMbRestoreLockMonster(soulLockMonster);
        if (monsterRestore == null) {
            SkillFxManager.SoulFly(transform.localPosition, new Vector3(GameMacro.HeroSPBarPosition.x, GameMacro.HeroSPBarPosition.y, 0), val, true);
        }
        else {
            SkillFxManager.SoulFly(transform.localPosition, monsterRestore.transform.localPosition, val, false);
        }
    }

    /// <summary>
    /// Mana follows the same rule as souls, using the mana restore-lock lookup and the hero's mana
    /// fly position.
    /// </summary>
    public static void GiveMana(MonsterBase manaLockMonster, Transform transform) {
        Monster monsterRestore = GameData.FindMpRestoreLockMonster(manaLockMonster);
        if (monsterRestore == null) {
            SkillFxManager.ManaFly(transform.localPosition, SkillFxManager.GetHeroManaFlyPosition(Hero.GetCurHero()), true);
        }
        else {
            SkillFxManager.ManaFly(transform.localPosition, monsterRestore.transform.localPosition, false);
        }
    }

    /// <summary>
    /// Frees the cell only if it is not already in usableGridList, which avoids duplicate entries.
    /// </summary>
    public override void Disappear() {
        base.Disappear();
        GameData.visiableMonsterList.Remove(this);
        GameData.RemoveAutoWork(this);
        if (GameData.usableGridList.IndexOf(MatrixPos) == -1) {
            GameData.usableGridList.Add(MatrixPos);
        }
        SetAllAffixState(true);
    }

    /// <summary>
    /// Attack links are cleared before the base reappear. For a living monster, close-range ones
    /// update the grids, with blocking turned off by eUnblock. It is then added to the visible list
    /// once and takes its cell. The first call only records the appearance; later calls also switch
    /// the affixes back on.
    /// </summary>
    public override void Reappear() {
        ClearAttackActor();
        ClearBeAttackActor();
        base.Reappear();
        if (state != ActorState.eDied) {
            if (rangeMode == AttackRange.eClose) {
                if (IsHasBehaviorState(ActorBehaviorState.eUnblock)) {
                    UpdateGrids(true, false);
                }
                else {
                    UpdateGrids(true, true);
                }
            }
            if (GameData.visiableMonsterList.IndexOf(this) == -1) {
                GameData.visiableMonsterList.Add(this);
            }

            GameData.usableGridList.Remove(MatrixPos);
            if (isFirstAppeard) {
                SetAllAffixState(false);
            }
            else {
                isFirstAppeard = true;
            }
        }
    }

    /// <summary>
    /// Walks backwards because RemoveTarget may shrink the list. If it shrank past the current
    /// index, the index jumps to the new last element.
    /// </summary>
    protected void RemoveEventAffix(List<AffixSkillBase> list) {
        if (!CommonUtils.IsListValid<AffixSkillBase>(list)) {
            return;
        }
        for (int i = list.Count - 1; i >= 0; i--) {
            if (list.Count == 0) {
                break;
            }
            if (list.Count <= i) {
                i = list.Count - 1;
                Debug.Log("clear occur");
            }
            AffixSkillBase affixBase = list[i];
            if (affixBase != null && affixBase.owner == this) {
                affixBase.RemoveTarget();
            }
        }
    }

    /// <summary>
    /// A living remote monster that loses its affixes becomes close-range: it leaves
    /// remoteMonsterList and gains eUnblock.
    /// </summary>
    public override void RemoveAllAffix() {
        base.RemoveAllAffix();
        RemoveEventAffix(GameData.eventList);

        affixList.Clear();

        if (state != ActorState.eDied && rangeMode == AttackRange.eRemote) {
            rangeMode = AttackRange.eClose;
            remoteMonsterList.Remove(this);
            AddBehavoirState(ActorBehaviorState.eUnblock);
        }
    }

    /// <summary>
    /// Monsters take no extra damage; the value is returned unchanged.
    /// </summary>
    public override int TakeExtraDmg(AttackMode attackMode, int dmg) {
        return dmg;
    }

    /// <summary>
    /// Also disables the attack tweens so they stop moving the monster.
    /// </summary>
    public override void StopAllAnim() {
        base.StopAllAnim();

        for (int i = 0; i < attackTweenList.Count; i++) {
            UITweener tween = attackTweenList[i];
            tween.enabled = false;
        }
    }

    /// <summary>
    /// enhanceAttr is replaced with a new BaseAttribute before ForceInit runs.
    /// </summary>
    public void ForceInitEx() {
        enhanceAttr = new BaseAttribute();
        ForceInit();
    }
}
