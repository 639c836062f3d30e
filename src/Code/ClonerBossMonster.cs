/*
 * Runs a boss that splits into copies at the board corners and later merges back into one. Every
 * copy is a ClonerBossMonster, and the copies (isBossSubMonster) share the class's static state:
 * the corner list, the rotating attackIndex, the click lock and the armor to copy. On each turn,
 * AttackWork calls MakeAttackOrder so that one copy can be hurt and attacks. CheckMainBossAction
 * then lowers an HP threshold by 0.25 each time the main boss drops below it, and either splits
 * through StartMakeMonsters or merges through StartMakeOneMonster. When the main boss dies it
 * kills the other visible monsters; when a copy dies it passes the turn on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClonerBossMonster : Monster
{
    /// <summary>
    /// HP fraction that triggers the next split or merge. It starts at 0.75, and each time
    /// CheckMainBossAction fires it drops by 0.25, so the checks happen below 75%, then 50%, then
    /// 25%.
    /// </summary>
    protected static float hpRate = 0.75f;
    protected BossMonsterAttrClone cloneMonster;
    /// <summary>
    /// Corner cells as (row, column) in the order top-left, top-right, bottom-right, bottom-left,
    /// matching the avatar names in FitBossPosition. AttackWork uses this as the order in which
    /// copies take turns.
    /// </summary>
    protected static List<Vector2> posList = new List<Vector2>();
    /// <summary>
    /// Set while a split or merge coroutine runs so that OnLeftClick ignores input; it is cleared
    /// at the end of each coroutine.
    /// </summary>
    protected static  bool isForceWait = false;
    /// <summary>
    /// Set after a split so the next AttackWork rebuilds remoteMonsterList in posList order.
    /// </summary>
    protected static bool isNeedSort = false;
    /// <summary>
    /// Index in remoteMonsterList of the copy that gets the next turn, shared by all copies.
    /// </summary>
    protected static int attackIndex = 0;
    /// <summary>
    /// Set for each turn by MakeAttackOrder and used by Attack in place of the caller's flag.
    /// </summary>
    protected bool isWithAttackAnim;
    /// <summary>
    /// Keeps the ClearState coroutine looping until this monster dies.
    /// </summary>
    protected bool isClearState = true;
    /// <summary>
    /// Armor of the main boss at the time of a split, which each copy reads in Start.
    /// </summary>
    protected static int stashArmor = 0;
    /// <summary>
    /// Local positions of monsters of this class that have died, added on each death and cleared by
    /// Reset and by splits after the first.
    /// </summary>
    private static List<Vector3> killedSubMonsterPosition = new List<Vector3>();

    public ClonerBossMonster()
        : base()
    { 
    }

    /// <summary>
    /// Restores the shared static state for a new fight. It is called only from the main boss's
    /// Start, so copies spawned mid-fight keep the threshold and attack order.
    /// </summary>
    public static void Reset()
    {
        hpRate = 0.75f;
        posList.Clear();
        isNeedSort = false;
        attackIndex = 0;
        killedSubMonsterPosition.Clear();
    }

    /// <summary>
    /// Places a monster on its cell and picks its avatar by cell. Each of the four corners is
    /// shifted half a cell toward the board's interior; for example, (0,0) adds gridHeight/2 on x
    /// and -gridWidth/2 on y. Any other cell, such as the center used by the merge, gets the big
    /// sprite with its own offset. The sprite is then resized to its pixel size.
    /// </summary>
    protected void FitBossPosition(Monster monster)
    {
        Vector2 matrixPos = monster.MatrixPos;
        if (matrixPos.Equals(new Vector2(0f, 0f)))
        {
            monster.transform.localPosition = GridBase.GetPositionInGameScene((int)matrixPos.x, (int)matrixPos.y, -1f) + new Vector3(GameMacro.gridHeight / 2, -GameMacro.gridWidth / 2, 0f);
            monster.AvatarName = "boss_ghost_left_up";
        }
        else if (matrixPos.Equals(new Vector2(0f, GameMacro.gridCols - 1)))
        {
            monster.transform.localPosition = GridBase.GetPositionInGameScene((int)matrixPos.x, (int)matrixPos.y, -1f) - new Vector3(GameMacro.gridHeight / 2, GameMacro.gridWidth / 2, 0f);
            monster.AvatarName = "boss_ghost_right_up";
        }
        else if (matrixPos.Equals(new Vector2(GameMacro.gridRows - 1, GameMacro.gridCols - 1)))
        {
            monster.transform.localPosition = GridBase.GetPositionInGameScene((int)matrixPos.x, (int)matrixPos.y, -1f) - new Vector3(GameMacro.gridHeight / 2, -GameMacro.gridWidth / 2, 0f);
            monster.AvatarName = "boss_ghost_right_down";
        }
        else if (matrixPos.Equals(new Vector2(GameMacro.gridRows - 1, 0f)))
        {
            monster.transform.localPosition = GridBase.GetPositionInGameScene((int)matrixPos.x, (int)matrixPos.y, -1f) + new Vector3(GameMacro.gridHeight / 2, GameMacro.gridWidth / 2, 0f);
            monster.AvatarName = "boss_ghost_left_down";
        }
        else
        { 
            monster.transform.localPosition = GridBase.GetPositionInGameScene((int)matrixPos.x, (int)matrixPos.y, -1f) - new Vector3(GameMacro.gridHeight / 2, -GameMacro.gridWidth / 2, 0f);
            monster.AvatarName = "boss_ghost_big";
        }

        monster.avatarComponent.MakePixelPerfect(false);
    }


    /// <summary>
    /// Every copy loads the same clone template, and the global mana drop rate is set to 0 for the
    /// fight.
    /// </summary>
    protected override void Start()
    {
        List<BossMonsterAttrClone> monsterList = BossMonsterAttrClone.GetMonsterListByBossType(MonsterType.eClonerBoss);
        cloneMonster = monsterList[0];

        // Only the main boss resets, and it does so before base.Start; a copy spawned later must
        // not wipe the state the boss is using.
        if (!isBossSubMonster)
        {
            Reset();
        }

        GameMacro.manaDropRate = 0f;

        base.Start();

        // The corner list is static, so it is filled only while empty, that is, after Reset.
        if (posList.Count == 0)
        {
            posList.Add(new Vector2(0f, 0f));
            posList.Add(new Vector2(0f, GameMacro.gridCols - 1));
            posList.Add(new Vector2(GameMacro.gridRows - 1, GameMacro.gridCols - 1));
            posList.Add(new Vector2(GameMacro.gridRows - 1, 0f));
        }

        // The main boss gets the exit guard affix and snaps to its cell; a copy instead takes the
        // armor stashed by StartMakeMonsters.
        if (!isBossSubMonster)
        {
            AffixSkillBase skill = new ExitGuardAffix();
            skill.SetOwner(this);
            FitBossPosition(this);
        }
        else
        {
            curArmor = stashArmor;
        }

        StartCoroutine(ClearState());
        //Appear
        Reappear();
    }

    /// <summary>
    /// Each frame, once both the hero's and the monsters' rounds are complete, removes the
    /// eAllImmune buff that BeAttacked may add, so that immunity lasts at most until the round
    /// ends.
    /// </summary>
    public IEnumerator ClearState()
    {
        while (isClearState)
        {
            while (!Hero.isRoundCompleted || !MonsterBase.isRoundCompleted)
            {
                yield return 0;
            }

            RemoveBuffState(ActorBuffState.eAllImmune);
            yield return 0;
        }

        yield return 0;
    }

    public override void OnLeftClick()
    {
        // Clicks are ignored while a split or merge is in progress.
        if (isForceWait)
        {
            return;
        }

        base.OnLeftClick();
    }

    protected override void Update()
    { 
        CheckDied();

        // On death, attackIndex steps back and the position is recorded. The main boss then kills
        // every other visible monster, while a copy that was not force-killed hands the turn to
        // the next copy and fires pending events before the death work.
        if (state == ActorState.eDied)
        {
            isClearState = false;

            // Keeps attackIndex non-negative so that MakeAttackOrder's modulo start stays a valid
            // index.
            if (attackIndex > 0)
            { 
                attackIndex--;
            }

            killedSubMonsterPosition.Add(transform.localPosition);

            if (!isBossSubMonster)
            {
                foreach (Monster item in GameData.visiableMonsterList)
                {
                    if (item != null && item != this)
                    {
                        item.ChangeState(ActorState.eDied, false);
                    }
                }
            }
            else if (!isForceDied)
            {
                MakeAttackOrder();
                GameData.EventWork();
            }

            DoDiedWork(); 
        }
        else
        {
            // Labels are rewritten only when their parsed text differs from the value; the armor
            // label and its background are hidden once armor reaches 0.
            if (hpComponent)
            {
                int oldHp = int.Parse(hpComponent.text);
                if (oldHp != finalAttr.hp)
                {
                    hpComponent.text = finalAttr.hp.ToString();
                }
            }

            if (armorComponent)
            {
                int oldArmor = int.Parse(armorComponent.text);
                if (oldArmor != curArmor)
                {
                    armorComponent.text = curArmor.ToString();
                }

                if (curArmor <= 0)
                {
                    armorComponent.gameObject.SetActive(false);
                    armorBgComponent.gameObject.SetActive(false);
                }
            }

            ChangeCompColor();
        }

        if (!isAppeared)
        {
            Reappear();
        }
    }

    /// <summary>
    /// Half of all hits make this monster eAllImmune before the base handling of the hit runs;
    /// ClearState removes the buff after the round.
    /// </summary>
    public override bool BeAttacked(Actor enemy)
    {
        if (CommonUtils.CheckRate(0.5f))
        {
            AddBuffState(ActorBuffState.eAllImmune);
        }

        return base.BeAttacked(enemy);
    }

    /// <summary>
    /// The hero strikes first, and only a copy that is still alive then runs AttackWork to counter.
    /// </summary>
    protected override void AttackLast(Hero hero, bool canRemoteAttack)
    {
        attackActorCount++;

        hero.Attack(this, true);

        if (state != ActorState.eDied)
        {
            AttackWork(hero);
        }
    }

    /// <summary>
    /// Ignores withAttackAni and uses the flag set by MakeAttackOrder, so only the chosen copy
    /// plays the animation, and only if it was not hit.
    /// </summary>
    public override bool Attack(Actor target, bool withAttackAni = true)
    {
        return base.Attack(target, isWithAttackAnim);
    }

    public override void AttackWork(Actor target)
    {
        // After a split, rebuilds remoteMonsterList in corner order: for each corner, the first
        // monster whose matrixPos equals that corner moves to the new list. Monsters on no corner
        // are left out.
        if (isNeedSort)
        {
            List<MonsterBase> tempList = new List<MonsterBase>();
            for (int i = 0; i < posList.Count; i++)
            {
                foreach (MonsterBase item in MonsterBase.remoteMonsterList)
                {
                    if (item.matrixPos.Equals(posList[i]))
                    {
                        tempList.Add(item);
                        MonsterBase.remoteMonsterList.Remove(item);
                        break;
                    }
                }
            }

            MonsterBase.remoteMonsterList = tempList;
            isNeedSort = false;
        }

        // The next attacker is chosen before the base attack runs; afterward, events fire and the
        // HP threshold is checked.
        MakeAttackOrder();
        base.AttackWork(target);
        GameData.EventWork();
        CheckMainBossAction();
    }

    /// <summary>
    /// Gives the turn to one copy. Every copy gets eCanNotHurt and no animation, then the list is
    /// scanned from attackIndex with wraparound, and the first copy that is neither ePetrochemical
    /// nor eInActive becomes hurtable and attacks next. Example: with 4 copies and attackIndex 2
    /// the order is 2,3,0,1; if copy 2 is ePetrochemical, copy 3 is chosen and attackIndex becomes
    /// (3+1)%4 = 0. Every entry is cast to ClonerBossMonster.
    /// </summary>
    protected void MakeAttackOrder()
    {
        // Marks the monsters' round as not complete, which also holds off ClearState.
        MonsterBase.isRoundCompleted = false;
        List<int> indexList = new List<int>();

        for (int i = 0; i < MonsterBase.remoteMonsterList.Count; i++)
        {
            indexList.Add((attackIndex + i) % MonsterBase.remoteMonsterList.Count);

            ClonerBossMonster monster = (ClonerBossMonster)MonsterBase.remoteMonsterList[i];
            monster.AddBehavoirState(ActorBehaviorState.eCanNotHurt);
            monster.isWithAttackAnim = false;
        }

        for (int i = 0; i < indexList.Count; i++)
        {
            int rIndex = indexList[i];
            ClonerBossMonster monster = (ClonerBossMonster)MonsterBase.remoteMonsterList[indexList[i]];
            if (monster != null && !monster.IsHasDebuffState(ActorDebuffState.ePetrochemical) && !monster.IsHasBehaviorState(ActorBehaviorState.eInActive))
            {
                attackIndex = (++rIndex) % MonsterBase.remoteMonsterList.Count;
                monster.RemoveBehaviorState(ActorBehaviorState.eCanNotHurt);

                // A copy with isBeHited set attacks without the animation.
                if (!monster.isBeHited)
                {
                    monster.isWithAttackAnim = true;
                }

                break;
            }
        }
    }

    /// <summary>
    /// Main boss only. Example: HpRate falls to 0.6, below 0.75, so the threshold becomes 0.5 and,
    /// since 0.6 &gt; 0.25, the boss splits. At 0.2, below 0.5, the threshold becomes 0.25 and,
    /// since 0.2 is not above 0.25, the boss merges. The threshold drops one step per call, so a
    /// large hit is handled over several calls.
    /// </summary>
    protected void CheckMainBossAction()
    {
        if (HpRate < hpRate && !isBossSubMonster)
        {
            MonsterBase.isRoundCompleted = false;
            isForceWait = true;
            hpRate -= 0.25f;

            if (HpRate > 0.25f)
            {
                StartCoroutine(StartMakeMonsters());
            }
            else
            {
                StartCoroutine(StartMakeOneMonster());
            }
        }
    }

    /// <summary>
    /// The threshold is checked here too, so a split or merge can start on the boss's own action as
    /// well as after AttackWork.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        CheckMainBossAction();
        return true;
    }

    /// <summary>
    /// Splits the main boss after one second; clicks and the monsters' round stay held until the
    /// end.
    /// </summary>
    protected IEnumerator StartMakeMonsters()
    {
        yield return new WaitForSeconds(1f);

        RemoveBuffState(ActorBuffState.eAllImmune);
        SkillUI.ClearSkillRound();
        SkillUI.UnInitSkill();

        // Copies read stashArmor in their Start, so the armor is stashed before they are made.
        stashArmor = curArmor;
        attackIndex = 0;
        int index = Random.Range(0, 4);
        List<Vector2> posListEx = new List<Vector2>();
        posListEx.AddRange(posList);
        Vector2 posR = posListEx[index];

        // This is the first split when the boss is the only visible monster. Only then does the
        // disappear effect play and the boss shrink to medium, and only later splits clear the
        // recorded death positions.
        bool isFirstMake = GameData.visiableMonsterList.Count - 1 == 0;

        if (isFirstMake)
        {
            SkillFxManager.ShowBossDisappearAppearFx(transform.localPosition);
            yield return new WaitForSeconds(0.2f);
        }

        transform.localPosition = MaskGrid.Det2Pos((int)posR.x, (int)posR.y, (int)transform.position.z);
        matrixPos = posR;
        FitBossPosition(this);
        SkillFxManager.ShowBossAppearFx(transform.localPosition);

        if (isFirstMake)
        {
            ChangeToMedium();
        }

        // The boss's corner is moved to the end, so the first three entries, the other corners, go
        // to the copies.
        posListEx.Remove(posR);
        posListEx.Add(posR);

        MakeMonsters(posListEx);

        if (!isFirstMake)
        {
            killedSubMonsterPosition.Clear();
        }

        // Asks the next AttackWork to reorder the attack list, then releases input and the round.
        isNeedSort = true;
        isForceWait = false;
        MonsterBase.isRoundCompleted = true;

        yield return 0;
    }

    /// <summary>
    /// Fills the three corners other than the boss's with copies that share the boss's current Hp.
    /// c counts the other visible monsters: the first c are moved to posListEx[0..c-1], given the
    /// boss's Hp and cleared of buffs, and 3 - c new ones are generated at the following corners.
    /// Example: the first split has c = 0 and makes three copies at posListEx[0..2]; a later split
    /// with two copies alive moves both and makes one more.
    /// </summary>
    protected void MakeMonsters(List<Vector2> posListEx)
    {
        // New copies use a deep clone of the template, typed as this boss, with mgRate lowered by
        // 1 and no token coins.
        BossMonsterAttrClone cloneMonster1 = (BossMonsterAttrClone)this.cloneMonster.DeepClone();
        cloneMonster1.monsterLvlType = MonsterLevelType.eBoss;
        cloneMonster1.monsterType = MonsterType.eClonerBoss;
        cloneMonster1.baseAttr.extAttr.mgRate--;
        cloneMonster1.tcId = 0;
        cloneMonster1.tokenCoins = 0;


        int i = 0;

        //refresh others
        int c = GameData.visiableMonsterList.Count - 1;
        int count = i + c;
        if (c > 0)
        {
            Vector2 pos;

            List<Monster> list = new List<Monster>();
            foreach (Monster item in GameData.visiableMonsterList)
            {
                if (item != null && item != this)
                {
                    list.Add(item);
                }
            }


            for (; i < count; i++)
            {
                pos = posListEx[i];
                Monster monster = (Monster)list[i];
                monster.transform.localPosition = MaskGrid.Det2Pos((int)pos.x, (int)pos.y, (int)transform.position.z);
                monster.matrixPos = pos;
                monster.Hp = Hp;
                FitBossPosition(monster);
                SkillFxManager.ShowBossAppearFx(monster.transform.localPosition);
                monster.ClearAllBuffDebuff();
            }

            ClearAllBuffDebuff();
        }

        //make others
        int remain = 3 - c;
        count = i + remain;
        for (; i < count; i++)
        {
            if (cloneMonster1 != null)
            {
                cloneMonster1.hp = Hp;
                Vector2 pos = posListEx[i];

                // Each new copy is one level below the boss; isBossSubMonster is set before
                // activation so its Start skips Reset and copies stashArmor.
                cloneMonster1.level = level - 1;
                Monster monster = MonsterFactory.GenerateBossMonster(cloneMonster1, GameMacro.gridRows / 2, GameMacro.gridCols / 2, MonsterFactory.loading.monsterPrefab80);

                monster.isBossSubMonster = true;
                monster.gameObject.SetActive(true);


                monster.matrixPos = pos;
                FitBossPosition(monster);
                SkillFxManager.ShowBossAppearFx(monster.transform.localPosition);

                // The new copy's attack rate is limited through AttrMaxDebuff with atkRate 0.5.
                var attr = new BaseAttribute();
                attr.extAttr.atkRate = 0.5f;
                monster.AttrMaxDebuff(attr);

                monster.ClearAllBuffDebuff();
            }

            ClearAllBuffDebuff();
        }
    }

    /// <summary>
    /// Merges into one after one second. The visible list is walked backward so that removals do
    /// not skip entries.
    /// </summary>
    protected IEnumerator StartMakeOneMonster()
    {
        yield return new WaitForSeconds(1f);

        RemoveBuffState(ActorBuffState.eAllImmune);
        SkillUI.ClearSkillRound();
        SkillUI.UnInitSkill();

        attackIndex = 0;

        for (int i = GameData.visiableMonsterList.Count - 1; i >= 0; i--)
        {
            Monster monster = (Monster)GameData.visiableMonsterList[i];

            // Each copy is deactivated and removed from both the visible list and the attack list.
            if (monster.isBossSubMonster)
            {
                monster.gameObject.SetActive(false);
                GameData.visiableMonsterList.Remove(monster);
                MonsterBase.remoteMonsterList.Remove(monster);
            }
            else
            { 
                // The main boss moves to the center cell, which takes FitBossPosition's big-sprite
                // branch, and its attack is raised through AttrMaxEnhance with atkRate 1.
                matrixPos = new Vector2(GameMacro.gridRows / 2, GameMacro.gridCols / 2);
                FitBossPosition(monster);

                var attr = new BaseAttribute();
                attr.extAttr.atkRate = 1f;
                monster.AttrMaxEnhance(attr, true);
            }

            SkillFxManager.ShowBossDisappearAppearFx(monster.transform.localPosition);
            monster.ClearAllBuffDebuff();
        }

        yield return new WaitForSeconds(0.2f);
        SkillFxManager.ShowBossAppearFx(transform.localPosition);

        // The single remaining boss grows to the large layout before input is released.
        ChangeToLarge();

        yield return new WaitForSeconds(0.1f);
        isForceWait = false;
        MonsterBase.isRoundCompleted = true;

        yield return 0;
    }

    /// <summary>
    /// When the main boss dies it grants rewards, unlocks the achievement, refreshes both shops and
    /// shows the poem. Every death releases both round flags so play can go on.
    /// </summary>
    protected override void DoDiedWork()
    {
        base.DoDiedWork();

        if (!isBossSubMonster)
        {
            GameData.CheckBossRewards();

            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH95);
            CommonTooltipPanelBase.ClearList();
            BackpackEquipShopPanel.SetRefresh(true);
            BackpackPropShopPanel.SetRefresh(true);
            CommonTooltip.Instance.ShowPoem(true);
        }

        Hero.isRoundCompleted = true;
        MonsterBase.isRoundCompleted = true;
    }

    /// <summary>
    /// A copy scores 500 per scene mode step and the main boss 1000; a copy also gives no
    /// experience.
    /// </summary>
    public override int GetDropScores()
    {
        if (isBossSubMonster)
        {
            return 500 * (int)GameData.sceneMode;
        }

        return 1000 * (int)GameData.sceneMode;
    }

    public override int CalculateExp(int enemyLvl)
    {
        if (isBossSubMonster)
        {
            return 0;
        }

        return base.CalculateExp(enemyLvl);
    }

    /// <summary>
    /// Copies the collider size, the widget positions and the avatar atlas from the medium prefab
    /// so that the boss matches the medium layout.
    /// </summary>
    private void ChangeToMedium()
    {
        Monster mediumMonster = MonsterFactory.loading.monsterPrefab80.GetComponent<Monster>();
        BoxCollider box = (BoxCollider)GetComponent<Collider>();
        box.size = ((BoxCollider)mediumMonster.GetComponent<Collider>()).size;
        attackTypeComponent.transform.localPosition = mediumMonster.attackTypeComponent.transform.localPosition;
        hpSprite.transform.localPosition = mediumMonster.hpSprite.transform.localPosition;
        dmgComponent.transform.localPosition = mediumMonster.dmgComponent.transform.localPosition;
        hpComponent.transform.localPosition = mediumMonster.hpComponent.transform.localPosition;
        avatarComponent.transform.localPosition = mediumMonster.avatarComponent.transform.localPosition;
        avatarComponent.atlas = mediumMonster.avatarComponent.atlas;
        bgComponent.transform.localPosition = mediumMonster.bgComponent.transform.localPosition;
        armorComponent.transform.localPosition = mediumMonster.armorComponent.transform.localPosition;
        armorBgComponent.transform.localPosition = mediumMonster.armorBgComponent.transform.localPosition;
        sizeType = MonsterSizeType.eMedium;
        avatarComponent.MakePixelPerfect(false);
    }

    /// <summary>
    /// Same as ChangeToMedium but with the large prefab; the merge uses it.
    /// </summary>
    private void ChangeToLarge()
    {
        Monster largeMonster = MonsterFactory.loading.monsterPrefab120.GetComponent<Monster>();
        BoxCollider box = (BoxCollider)GetComponent<Collider>();
        box.size = ((BoxCollider)largeMonster.GetComponent<Collider>()).size;
        attackTypeComponent.transform.localPosition = largeMonster.attackTypeComponent.transform.localPosition;
        hpSprite.transform.localPosition = largeMonster.hpSprite.transform.localPosition;
        dmgComponent.transform.localPosition = largeMonster.dmgComponent.transform.localPosition;
        hpComponent.transform.localPosition = largeMonster.hpComponent.transform.localPosition;
        avatarComponent.transform.localPosition = largeMonster.avatarComponent.transform.localPosition;
        avatarComponent.atlas = largeMonster.avatarComponent.atlas;
        bgComponent.transform.localPosition = largeMonster.bgComponent.transform.localPosition;
        armorComponent.transform.localPosition = largeMonster.armorComponent.transform.localPosition;
        armorBgComponent.transform.localPosition = largeMonster.armorBgComponent.transform.localPosition;
        sizeType = MonsterSizeType.eLarge;
        avatarComponent.MakePixelPerfect(false);
    }

    /// <summary>
    /// Appends the clone affix entry to the base tooltip list.
    /// </summary>
    public override List<CommonTooltipMonsterSkillAttribute> GetToolTipDetail()
    {
        List<CommonTooltipMonsterSkillAttribute> list = base.GetToolTipDetail();

        CommonTooltipMonsterSkillAttribute attr = new CommonTooltipMonsterSkillAttribute();
        attr.name = Localization.Get("cm_clone_boss_affix_name");
        attr.detail = Localization.Get("cm_clone_boss_affix_detail");
        list.Add(attr);

        return list;
    }

    public override bool NeedMonsterTipBg()
    {
        return false;
    }
}
