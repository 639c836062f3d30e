/*
 * Gives monsters their player-facing behaviour on top of MonsterBase. Ranged monsters whose type
 * is not banned go into the shared remoteMonsterList. A left click is checked, then sent to
 * AttackFirst or AttackLast depending on actionSeq. AttackWork starts a coroutine that waits for
 * isBeAtkRoundEnd before striking back and passes the turn on through MonsterBase.DoMonstersRound.
 * On death it updates grid lists, boss, quest and event flags, and kill-count achievements, all
 * kept in static GameData, GridWork and DataStatistics state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Monster : MonsterBase
{
    /// <summary>
    /// Adds the type to the global ban list once, skipping duplicates, and drops every
    /// already-registered ranged monster of that type. Monsters spawned later are kept out by the
    /// same list check in Start.
    /// </summary>
    public static void BanRemoteMonsterAttack(MonsterType type)
    {
        if (GameData.banAutoAttacRemotekMonsterList.IndexOf(type) == -1)
        {
            GameData.banAutoAttacRemotekMonsterList.Add(type);
        }

        // Walks backwards so RemoveAt does not shift entries still to be visited; removing index 3
        // of 5 leaves indices 0 to 2 unchanged.
        for (int i = remoteMonsterList.Count - 1; i >= 0; --i)
        {
            MonsterBase remoteMonster = remoteMonsterList[i];
            if (remoteMonster.monsterType == type)
            {
                remoteMonsterList.RemoveAt(i);
            }
        }
    }

    protected override void Start()
    {
        base.Start();

        //排除自主攻击怪后 其余的远程怪才加入列表
        if (rangeMode == AttackRange.eRemote && GameData.banAutoAttacRemotekMonsterList.IndexOf(monsterType) == -1)
        {
            remoteMonsterList.Add(this);
        }
    }

    protected override void DoDiedWork()
    {
        // In downthrow mode or an eDisappearing special scene, the dead monster's matrix position
        // is taken off the disappeared list before the base death work runs.
        if (GameData.gameMode == GameMode.eDownthrow || (SpecialSceneManager.curSpecialScene != null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eDisappearing))
        {
            DisappearinglScene.RemoveFromDisappearedList(MatrixPos);
        }

        base.DoDiedWork();
        
        // Non-ranged monsters refresh grids and then rebuild the remote-monster and trap grids. A
        // ranged monster whose own cell is in attack range refreshes grids with the first flag
        // true only if it was transferred; otherwise its position is appended to
        // remoteMonsterGridList.
        if (rangeMode != AttackRange.eRemote)
        {
            UpdateGrids(true, false);
            GridWork.UpdateRemoteMonsterGrids();
            GridWork.UpdateClearTrapGrids();
        }
        else if (rangeMode == AttackRange.eRemote)
        {
            if (GridWork.IsRemoteMonsterInAtkRange((int)matrixPos.x, (int)matrixPos.y))
            {
                if (isTransfered)
                {
                    UpdateGrids(true, false);
                }
                else
                {
                    UpdateGrids(false, false);
                }
            }
            else
            {
                GridWork.remoteMonsterGridList.Add(matrixPos);
            }
        }
        
        // Only a boss that is not a boss sub-monster plays the win sound, reloads scene sound for
        // index current level minus one, and sets bossDied.
        if (monsterLvlType == MonsterLevelType.eBoss && !isBossSubMonster)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayArenaWin();
            DiabloScene.InitSound(GameData.GetCurrentLevel() - 1);
            GameData.bossDied = true;
        }

        if (UICamera.hoveredObject == gameObject)
        {
            OnCursorOff();
        }

        // The kill condition is true only while the event check runs and is cleared straight
        // after. The eKillMonster block below uses the same set, check, clear pattern.
        if (monsterType == MonsterType.eOgre)
        {
            GameData.SetCondState(QuestEventCondType.eKillOgre, true);
            EventManager.CheckEventTriggerByType(QuestEventType.eOgreChieftain);
            GameData.SetCondState(QuestEventCondType.eKillOgre, false);
        }

        GameData.SetCondState(QuestEventCondType.eKillMonster, true);
        EventManager.CheckEventTriggerByType(QuestEventType.eInBloodBath);
        EventManager.CheckEventTriggerByType(QuestEventType.eEscapeFromCage);
        GameData.SetCondState(QuestEventCondType.eKillMonster, false);

        // Sums normal, elite and boss kills from both the data and total statistics. For example,
        // 43 normal plus 7 elite gives 50, and 50 % 50 == 0 triggers eSoulSanctuary.
        int totalKillCount = DataStatistics.data.killNormalMonsterCounts + DataStatistics.data.killEliteMonsterCounts + DataStatistics.data.killBossMonsterCounts + 

        DataStatistics.total.killNormalMonsterCounts + DataStatistics.total.killEliteMonsterCounts + DataStatistics.total.killBossMonsterCounts;

        if (totalKillCount % 50 == 0)
        {
            EventManager.CheckEventTriggerByType(QuestEventType.eSoulSanctuary);
        }

        // These thresholds use >=, so the unlock calls repeat on every later death once they are
        // reached.
        if (totalKillCount >= 200)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH27);
        }
        if (DataStatistics.data.killEliteMonsterCounts + DataStatistics.total.killEliteMonsterCounts >= 15)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH28);
        }
    }

    public override void OnLeftClick()
    {
        Hero hero = Hero.GetCurHero();
        // The click is refused with the wrong sound if there is no current hero, this monster's
        // round has not ended, it has ePetrochemical, or either side's round is incomplete.
        if (hero == null || isRoundEnd == false || IsHasDebuffState(ActorDebuffState.ePetrochemical)
            || MonsterBase.isRoundCompleted == false || Hero.isRoundCompleted == false)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }

        // Killer mode kills the monster outright with no combat exchange, then runs event and auto
        // work.
        if (hero.isKillerMode)
        {
            ChangeState(ActorState.eDied);

            GameData.EventWork();
            GameData.AutoWork();
            return;
        }

        if (hero.IsHasBuffState(ActorBuffState.eInvisible))
        {
            InvisibleSkill.UnInit(hero);
        }

        // Because && short-circuits, PropUI.SetMonster is not called when SkillUI.SetMonster
        // returns false.
        if (state != ActorState.eDied && SkillUI.SetMonster(this) && PropUI.SetMonster(this))
        {
            attackActorCount = 0;
            // Always false for close-range monsters. For ranged ones it is true when the monster's
            // cell is in range or the hero passes CheckRemoteAttack.
            bool canRemoteAttack = (rangeMode == AttackRange.eRemote) &&
                (GridWork.IsRemoteMonsterInAtkRange((int)matrixPos.x, (int)matrixPos.y) || hero.CheckRemoteAttack());

            if (actionSeq == ActionSquence.eFirst)
            {
                AttackFirst(hero, canRemoteAttack);
            }
            else
            {
                AttackLast(hero, canRemoteAttack);
            }
        }
    }

    /// <summary>
    /// The monster acts first: AttackWork starts its strike coroutine before hero.Attack. Close
    /// monsters, and any monster in the arena, are always attackable. Otherwise a toast asks for a
    /// remote weapon.
    /// </summary>
    protected virtual void AttackFirst(Hero hero, bool canRemoteAttack)
    {
        bool isAttack = false;
        //如果是角色是主动攻击，如果怪物是近程则直接攻击，如果怪物是远程，判断有没有远程武器
        if (rangeMode == AttackRange.eClose || GameData.isInArena)
        {
            attackActorCount++;
            isAttack = true;
        }
        else if (canRemoteAttack)
        {
            attackActorCount++;
            isAttack = true;
        }

        if (state != ActorState.eDied)
        {
            if (isAttack)
            {
                AttackWork(hero);
                hero.Attack(this, true);
            }
            else if (!canRemoteAttack)
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_please_use_remote_weapon"), 3);
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
    }

    /// <summary>
    /// The hero strikes first, and the monster answers through AttackWork only if it is still alive
    /// after the hit.
    /// </summary>
    protected virtual void AttackLast(Hero hero, bool canRemoteAttack)
    {
        bool isAttack = false;

        if (rangeMode == AttackRange.eClose || GameData.isInArena)
        {
            attackActorCount++;
            hero.Attack(this, true);
            isAttack = true;
        }
        else if (canRemoteAttack)
        {
            attackActorCount++;
            hero.Attack(this, true);
            isAttack = true;
        }

        if (state != ActorState.eDied)
        {
            if (isAttack)
            {
                AttackWork(hero);
            }
            else if (!canRemoteAttack)
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_please_use_remote_weapon"), 3);
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
        else
        {
            // Reached when the monster is in eDied after the hit. After Update, the monster round
            // and events continue only if it was not force-killed and its state is no longer
            // eDied.
            Update();

            if (isForceDied == false && state != ActorState.eDied)
            {
                MonsterBase.DoMonstersRound(this, true);
                GameData.EventWork();
            }
        }
    }

    public override void OnRightClick()
    {
        // isShowInfo is passed once and then cleared, so later right clicks pass false.
        CommonTooltip.Instance.ShowMonsterTip(true, this, isShowInfo);
        isShowInfo = false;
    }

    public virtual void AttackWork(Actor target)
    {
        // An inactive monster skips attacking, marks both round flags ended and advances the round
        // with null. A close monster hands off only after its hit coroutine. A ranged monster
        // hands off at once while its projectile coroutine runs.
        if (!IsHasBehaviorState(ActorBehaviorState.eInActive))
        {
            switch (rangeMode)
            {
                case AttackRange.eClose:
                    StartCoroutine(CloseAttackCheck(target));
                    break;
                case AttackRange.eRemote:
                    //远程攻击的目标看不到攻击特效，需要等攻击特效跑到英雄身上后再杀怪
                    StartCoroutine(RemoteAttackCheck(target));

                    //这里开始处理下一个怪物了
                    MonsterBase.DoMonstersRound(this, false);
                    break;
                default:;
                    break;
            }
        }
        else
        {
            isAtkRoundEnd = true;
            isRoundEnd = true;

            //这里开始处理下一个怪物了
            MonsterBase.DoMonstersRound(null, false);

            GameData.EventWork();
        }
    }

    public IEnumerator CloseAttackCheck(Actor hero)
    {
        // Polls every frame until the monster's being-attacked phase ends; the round then moves to
        // the next monster before this one attacks.
        while (isBeAtkRoundEnd == false)
        {
            yield return 0;
        }

        //这里开始处理下一个怪物了
        MonsterBase.DoMonstersRound(this, false);

        Attack(hero);

        GameData.EventWork();
        yield return 0;
    }

    public IEnumerator RemoteAttackCheck(Actor hero)
    {
        while (isBeAtkRoundEnd == false)
        {
            yield return 0;
        }

        // With eCanNotHurt, Attack is applied directly with no projectile. Otherwise the hero's
        // attackActorCount goes up, the attack animation plays and the effect is sent. Any
        // eSpecialAttack affix fires two effects 0.1 seconds apart, the first with false.
        if (!IsHasBehaviorState(ActorBehaviorState.eCanNotHurt))
        {
            hero.attackActorCount++;
            bool isDoubleAttck = false;

            for (int i = 0; i < affixList.Count; ++i)
            {
                MonsterAffixAttribute affix = affixList[i] as MonsterAffixAttribute;
                if (affix.type == MonsterAffixType.eSpecialAttack)
                {
                    isDoubleAttck = true;
                    break;
                }
            }

            // Cleared before the attack animation starts.
            isAtkRoundEnd = false;

            StartCoroutine(PlayAtkAnim(false));

            if (isDoubleAttck)
            {
                SkillFxManager.RemoteMonsterAttackFx(this, hero, false);
                yield return new WaitForSeconds(0.1f);
                SkillFxManager.RemoteMonsterAttackFx(this, hero);
            }
            else
            {
                SkillFxManager.RemoteMonsterAttackFx(this, hero);
            }
        }
        else
        {
            Attack(hero);
        }

        GameData.EventWork();
        yield return 0;
    }

    public override bool AutoWork()
    {
        // Returns false exactly when base.AutoWork does, so the result always matches the base.
        if (!base.AutoWork())
        {
            return false;
        }

        return true;
    }

    public override void OnCursorOn()
    {
        // The plain attack cursor shows only when neither a prop skill nor a skill is selected.
        if (PropUI.GetCurrentSkill() == null && SkillUI.GetCurrentSkill() == null)
        {
            CustomCursor.Instance.Type = CustomCursorType.eAttack;
        }
        else
        {
            CustomCursor.Instance.Type = CustomCursorType.eMagicAttack;
        }
    }

    public virtual bool NeedMonsterTipBg()
    {
        // The four sub-monster types show their tip without a background; every other type gets
        // one.
        if (monsterType == MonsterType.eSubMonster1 || monsterType == MonsterType.eSubMonster2
            || monsterType == MonsterType.eSubMonster3 || monsterType == MonsterType.eSubMonster4)
        {
            return false;
        }

        return true;
    }
}
