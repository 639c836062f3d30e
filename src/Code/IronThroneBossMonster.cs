/*
 * Runs a boss fixed near the board's center, scaled by the runestones used so far, which fights
 * alongside four sub monsters spawned around it. Start removes the grid cells the boss and the
 * corners cover, collects the sub monster templates and then spawns the sub monsters one by one in
 * InitSubMonsters. AutoWork moves ePetrochemical between the boss and its sub monsters: a weakened
 * sub monster takes it over from the boss, and each 25% of HP the boss loses puts it back on the
 * boss and fully heals the resettable sub monsters. On death it kills the others and records a
 * per-hero kill count that decides which ending event fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IronThroneBossMonster : Monster
{
    /// <summary>
    /// Sprite moved to the boss position in FitBossPosition.
    /// </summary>
    public UISprite bgMask;
    /// <summary>
    /// Next affixTypeList entry to hand out; it advances once for each spawned sub monster.
    /// </summary>
    protected int curAffixTypeIndex;

    protected MonsterType[] subMonsterTypeList = new MonsterType[] { MonsterType.eSubMonster1, 
                                                                     MonsterType.eSubMonster2, 
                                                                     MonsterType.eSubMonster3, 
                                                                     MonsterType.eSubMonster4 };

    /// <summary>
    /// Affixes are given in spawn order, so the first sub monster gets the first entry, and so on.
    /// </summary>
    protected MonsterAffixType[] affixTypeList = new MonsterAffixType[] { MonsterAffixType.eAtkAuraOfBoss,
                                                                          MonsterAffixType.eCureBoss,
                                                                          MonsterAffixType.eMgAuraOfBoss,
                                                                          MonsterAffixType.eMgAuraOfNormal };

    /// <summary>
    /// Local spawn positions for the four sub monsters, in spawn order.
    /// </summary>
    protected Vector3[] posList = new Vector3[] { new Vector3(-162f, 103f, 0f),
                                                  new Vector3(78f, 103f, 0f),
                                                  new Vector3(-162f, -97f, 0f),
                                                  new Vector3(78f, -97f, 0f) };

    /// <summary>
    /// Templates for all types in one flat list; InitSubMonsters reads the first four entries and
    /// then clears the list.
    /// </summary>
    protected List<MonsterAttrClone> subMonsterList = new List<MonsterAttrClone>();
    protected List<Vector2> usedGridsList = new List<Vector2>();
    protected bool isClearState = true;
    /// <summary>
    /// Boss HpRate at the last 25% step, which AutoWork compares against.
    /// </summary>
    protected float curHpRate = 1f;

    public IronThroneBossMonster()
        : base()
    {
    }

    /// <summary>
    /// Removes the 2x2 block of cells starting at basePos from the usable grid list. Example:
    /// basePos (2,4) removes (2,4), (3,4), (3,5) and (2,5).
    /// </summary>
    protected void RemoveGrids(Vector2 basePos)
    {
        List<Vector2> colls = new List<Vector2>()
        {
            new Vector2(0, 0),
            new Vector2(1, 0),
            new Vector2(1, 1),
            new Vector2(0, 1),
        };


        foreach (Vector2 item in colls)
        {
            Vector2 collPos = item + basePos;

            GameData.usableGridList.Remove(collPos);
        }
    }

    /// <summary>
    /// Places the boss and its mask at a fixed local spot and removes four overlapping 2x2 blocks,
    /// which together cover x 2..4 and y 2..5.
    /// </summary>
    protected void FitBossPosition()
    {
        transform.localPosition = new Vector3(-42f, 4f, 0f);
        bgMask.transform.localPosition = transform.localPosition;

        RemoveGrids(new Vector2(2, 2));
        RemoveGrids(new Vector2(2, 4));
        RemoveGrids(new Vector2(3, 2));
        RemoveGrids(new Vector2(3, 4));
    }

    /// <summary>
    /// Before base.Start, stats grow with the runestone count N: dmgExtra N and hp 2N go to
    /// AttrMaxEnhance, and N goes to ArmorEnhance. Example: N = 10 gives dmgExtra 10 and hp 20.
    /// </summary>
    protected override void Start()
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dmgExtra = DataStatistics.total.usedRunestone;
        attr.hp = DataStatistics.total.usedRunestone * 2;

        AttrMaxEnhance(attr, false);
        ArmorEnhance(DataStatistics.total.usedRunestone);

        base.Start();

        FitBossPosition();

        AffixSkillBase skill = new ExitGuardAffix();
        skill.SetOwner(this);

        //initial subMonsters
        for (int i = 0; i < subMonsterTypeList.Length; i++)
        {
            // Every template of each type is added after CorrectMonsterAttr, with its level set
            // one below the boss.
            List<MonsterAttrClone> list = MonsterDatabase.GetSubMonsterByType(subMonsterTypeList[i]);
            for (int j = 0; j < list.Count; j++)
            {
                MonsterAttrClone monster = list[j];
                if (monster != null)
                {
                    monster.CorrectMonsterAttr();
                    monster.level = level - 1;
                    subMonsterList.Add(monster);
                }
            }
        }

        // The boss starts in ePetrochemical, and AutoWork later hands it to a weakened sub
        // monster.
        AddDebuffState(ActorDebuffState.ePetrochemical, true);

        StartCoroutine(InitSubMonsters());
        StartCoroutine(ClearState());
        //Appear
        Reappear();

        // The four corner blocks are removed from the usable grids as well.
        RemoveGrids(new Vector2(0, 0));
        RemoveGrids(new Vector2(0, 6));
        RemoveGrids(new Vector2(5, 0));
        RemoveGrids(new Vector2(5, 6));
    }

    /// <summary>
    /// Spawns one sub monster every 0.05 seconds from the first four templates and positions, then
    /// drops the templates.
    /// </summary>
    private IEnumerator InitSubMonsters()
    {
        int count = 4;
        for (int i = 0; i < count; i++)
        {
            yield return new WaitForSeconds(0.05f);
            MakeMonster(posList[i], i);
        }

        subMonsterList.Clear();
        yield return 0;
    }

    /// <summary>
    /// Half of all hits make the boss eAllImmune; ClearState removes the buff once both rounds are
    /// complete.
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
    /// Each frame, once the hero's and the monsters' rounds are both complete, removes eAllImmune,
    /// until DoDiedWork clears isClearState.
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

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // Runs only after base AutoWork succeeds, and starts as true when the boss itself is not
        // ePetrochemical.
        bool isCuringWork = !IsHasDebuffState(ActorDebuffState.ePetrochemical);
        foreach (Monster item in GameData.visiableMonsterList)
        {
            // Any other resettable monster below half HP takes ePetrochemical and frees the boss.
            if (item != this && item.isPetrochemicalCanReset && item.HpRate < 0.5f)
            {
                item.AddDebuffState(ActorDebuffState.ePetrochemical, true);
                RemoveDebuffState(ActorDebuffState.ePetrochemical);

                isCuringWork = true;
                GameData.EventWork();
            }
        }

        // While the boss is free, the other living monsters at half HP or more get eAllImmune and
        // eBlockAll.
        if (isCuringWork)
        {
            foreach (Monster item in GameData.visiableMonsterList)
            {
                if (item != this && item.state != ActorState.eDied && item.HpRate >= 0.5f)
                {
                    item.AddBuffState(ActorBuffState.eAllImmune);
                    item.AddBuffState(ActorBuffState.eBlockAll);
                }
            }
        }

        // When the boss has lost at least 0.25 since curHpRate, for example going from 1.0 to 0.7,
        // the checkpoint becomes 0.7 and the boss returns to ePetrochemical. Every living
        // resettable monster then loses eAllImmune, eBlockAll and ePetrochemical and is restored
        // to full HP.
        if ((curHpRate - HpRate) >= 0.25f)
        {
            curHpRate = HpRate;

            AddDebuffState(ActorDebuffState.ePetrochemical, true);

            foreach (Monster item in GameData.visiableMonsterList)
            {
                if (item != this && item.state != ActorState.eDied && item.isPetrochemicalCanReset)
                {
                    item.RemoveBuffState(ActorBuffState.eAllImmune);
                    item.RemoveBuffState(ActorBuffState.eBlockAll);
                    item.RemoveDebuffState(ActorDebuffState.ePetrochemical);
                    item.RestoreAllHp();
                }
            }

            GameData.EventWork();
        }

        return true;
    }

    /// <summary>
    /// Spawns one medium sub monster from template index monsterIndex. Types 1, 3 and 4 are checked
    /// against a quest condition; when it holds, the sub monster is locked in ePetrochemical and
    /// gets no affix, but curAffixTypeIndex still advances so later affixes keep their slot.
    /// </summary>
    protected void MakeMonster(Vector3 pos, int monsterIndex)
    {
        int index = monsterIndex;
        MonsterAttrClone attr = (MonsterAttrClone)subMonsterList[index].DeepClone();
        attr.monsterLvlType = MonsterLevelType.eSubMonster;

        if (attr != null)
        {
            attr.level = level - 1;
            Monster monsterInst = MonsterFactory.GenerateMonsterInst(attr, pos,
                                                                     MonsterSizeType.eMedium);
            monsterInst.isBossSubMonster = true;

            //Check whether the monster is troped

            bool isTroped = false;
            switch (monsterInst.monsterType)
            { 
                case MonsterType.eSubMonster1:
                    isTroped = CheckSubMonsterIsPetrochemical(monsterInst, QuestEventCondType.eHasChain);
                    break;
                case MonsterType.eSubMonster3:
                    isTroped = CheckSubMonsterIsPetrochemical(monsterInst, QuestEventCondType.eHasEyeOfDead);
                    break;
                case MonsterType.eSubMonster4:
                    isTroped = CheckSubMonsterIsPetrochemical(monsterInst, QuestEventCondType.eHasPawPrintOfWolf);
                    break;
            }

            if (affixTypeList.Length > 0 && curAffixTypeIndex < affixTypeList.Length)
            {
                MonsterAffixAttribute afixAttr = MonsterAffixTemplete.GetAffixByType(affixTypeList[curAffixTypeIndex]);
                if (afixAttr != null && !isTroped)
                {
                    monsterInst.affixList.Add(afixAttr);
                }

                curAffixTypeIndex++;
            }
        }
    }

    /// <summary>
    /// When the condition is set, the monster gets ePetrochemical with isPetrochemicalCanReset
    /// false, so AutoWork's loops that add or clear ePetrochemical skip it.
    /// </summary>
    protected bool CheckSubMonsterIsPetrochemical(Monster monster, QuestEventCondType cond)
    {
        if (GameData.condsMap[cond])
        {
            monster.isPetrochemicalCanReset = false;
            monster.AddDebuffState(ActorDebuffState.ePetrochemical, true);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Always 1000 times the scene mode.
    /// </summary>
    public override int GetDropScores()
    {
        return 1000 * (int)GameData.sceneMode;
    }

    /// <summary>
    /// Stops ClearState, kills every other visible monster and grants rewards.
    /// </summary>
    protected override void DoDiedWork()
    {
        base.DoDiedWork();

        isClearState = false;

        foreach (Monster item in GameData.visiableMonsterList)
        {
            if (item != null && item != this)
            {
                item.ChangeState(ActorState.eDied, false);
            }
        }

        GameData.CheckBossRewards();


        // Per-hero kill counts are read from PlayerPrefs; the current hero's count is then
        // incremented and saved, and a repeat kill (count above 1) fires eEnd.
        int adVal = PlayerPrefs.GetInt("AdKilledCounts", 0);
        int wiVal = PlayerPrefs.GetInt("WiKilledCounts", 0);
        int waVal = PlayerPrefs.GetInt("WaKilledCounts", 0);

        CommonUtils.ClampMinimum2Int(ref adVal, 0);
        CommonUtils.ClampMinimum2Int(ref wiVal, 0);
        CommonUtils.ClampMinimum2Int(ref waVal, 0);

        Singleton2Mono<EventDispatcher>.GetInstance().ClearEventList();

        switch (Hero.GetCurHero().heroType)
        {
            case HeroType.eAdventurer:
                adVal++;
                PlayerPrefs.SetInt("AdKilledCounts", adVal);

                if (adVal > 1)
                {
                    EventManager.CheckEventTriggerByType(QuestEventType.eEnd);
                }
                break;
            case HeroType.eWitch:
                wiVal++;
                PlayerPrefs.SetInt("WiKilledCounts", wiVal);

                if (wiVal > 1)
                {
                    EventManager.CheckEventTriggerByType(QuestEventType.eEnd);
                }
                break;
            case HeroType.eVampire:
                waVal++;
                PlayerPrefs.SetInt("WaKilledCounts", waVal);

                if (waVal > 1)
                {
                    EventManager.CheckEventTriggerByType(QuestEventType.eEnd);
                }
                break;
        }

        // True end requires every hero to have at least one kill and at least one hero to have
        // exactly one. Example: counts 2, 1, 1 fire eTrueEnd, while 2, 2, 2 fall through to the
        // per-hero branch.
        if ((adVal >= 1 && wiVal >= 1 && waVal == 1)
         || (adVal >= 1 && wiVal == 1 && waVal >= 1)
         || (adVal == 1 && wiVal >= 1 && waVal >= 1))
        {
            EventManager.CheckEventTriggerByType(QuestEventType.eTrueEnd);

            Debug.Log("True end");
        }
        else
        {
            // The hero's kill condition is set only around the check, so the hero's outcome event
            // fires only on a first kill; any other hero type refreshes the shops and shows the
            // poem.
            switch (Hero.GetCurHero().heroType)
            {
                case HeroType.eAdventurer:
                    GameData.SetCondState(QuestEventCondType.eAdventurerHasKilledBoss, true);
                    if (adVal == 1)
                    {
                        EventManager.CheckEventTriggerByType(QuestEventType.eOutComeOfAd);
                    }

                    GameData.SetCondState(QuestEventCondType.eAdventurerHasKilledBoss, false);
                    break;
                case HeroType.eWitch:
                    GameData.SetCondState(QuestEventCondType.eWitchHasKilledBoss, true);
                    if (wiVal == 1)
                    {
                        EventManager.CheckEventTriggerByType(QuestEventType.eOutcomeOfSo);
                    }

                    GameData.SetCondState(QuestEventCondType.eWitchHasKilledBoss, false);
                    break;
                case HeroType.eVampire:
                    GameData.SetCondState(QuestEventCondType.eVampireHasKilldBoss, true);
                    if (waVal == 1)
                    {
                        EventManager.CheckEventTriggerByType(QuestEventType.eOutcomeVampire);
                    }
                    GameData.SetCondState(QuestEventCondType.eVampireHasKilldBoss, false);
                    break;

                default:
                    Debug.Log("None event");
                    CommonTooltipPanelBase.ClearList();
                    BackpackEquipShopPanel.SetRefresh(true);
                    BackpackPropShopPanel.SetRefresh(true);
                    CommonTooltip.Instance.ShowPoem(true);
                    break;
            }
        }

    }

    /// <summary>
    /// Appends the boss affix entry to the base tooltip list.
    /// </summary>
    public override List<CommonTooltipMonsterSkillAttribute> GetToolTipDetail()
    {
        List<CommonTooltipMonsterSkillAttribute> list = base.GetToolTipDetail();

        CommonTooltipMonsterSkillAttribute attr = new CommonTooltipMonsterSkillAttribute();
        attr.name = Localization.Get("cm_boss_affix_name");
        attr.detail = Localization.Get("cm_boss_affix_detail");
        list.Add(attr);

        return list;
    }

    public override bool NeedMonsterTipBg()
    {
        return false;
    }
}
