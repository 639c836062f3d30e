/*
 * Implements the item skills built on PropSkillBase. Each constructor sets the targeting flags,
 * and CheckIsTrigger runs the base check before its own preconditions, writing a localized message
 * into tips when it refuses. DoWork calls base.DoWork before acting on shared battle state: the
 * prop buttons in PropUIManager, the soul counter in MagicBltUI, the monster lists and
 * usableGridList in GameData, and the grids in GridWork, with SkillFxManager showing the effects.
 * usableGridList is the pool of free cells: transfers, puppet summons and placed marks take cells
 * from it, and transfers hand the vacated cell back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trades every other active prop for souls: each one is hidden and its soulCost is added to the
/// soul counter.
/// </summary>
public class Prop2SoulSkill : PropSkillBase {
    public Prop2SoulSkill() {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips) {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }
        // GetPropNum() must be at least 2, so at least one prop remains besides the one being
        // used.
        if (PropUIManager.GetPropNum() - 1 <= 0) {
            tips = Localization.Get("ppc_clone_prop");
            return false;
        }

        return true;
    }

    public override bool DoWork() {
        base.DoWork();
        // Collects only the prop objects that are active at the moment of use; null or hidden
        // slots are skipped.
        List<GameObject> propList = new List<GameObject>();
        foreach (GameObject go in PropUIManager.propList) {
            if (go != null && go.activeSelf) {
                propList.Add(go);
            }
        }
        if (propList.Count >= 0) {
            int addSoul = 0;
            for (int i = 0; i < propList.Count; i++) {
                GameObject go = propList[i];
                PropUI propUI = go.GetComponent<PropUI>();
                // The prop being used is skipped by comparing its propIndex with the button's own
                // index. For example, two other props with soulCost 3 and 4 raise the counter by 7
                // in a single IncreaseVal call.
                if (propUI != null && propUI.propIndex != btnObj.propIndex) {
                    propUI.gameObject.SetActive(false);
                    addSoul += propUI.propAttr.soulCost;
                    SkillFxManager.ShowProp2SoulSkill(propUI.propIndex);
                }
            }
            // Nothing is added when no other prop was converted or when all the costs were zero.
            if (addSoul > 0) {
                MagicBltUI.IncreaseVal(addSoul);
            }
            return true;
        }
        return false;
    }
}

/// <summary>
/// Turns the used gift prop into a random other prop, chosen uniformly from the prop table.
/// </summary>
public class PropGiftSkill : PropSkillBase {
    /// <summary>
    /// Built lazily from every prop attribute except the gift itself, and shared by all instances
    /// until Reset clears it.
    /// </summary>
    public static List<PropAttribute> baseList = null;

    public PropGiftSkill() {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips) {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        return true;
    }

    public override bool DoWork() {
        base.DoWork();

        // cache not droped prop data
        if (baseList == null) {
            baseList = new List<PropAttribute>();
            // Excluding ePropGift keeps the gift from rolling itself; the list has to end up
            // non-empty for the index pick below.
            foreach (PropType type in GameData.propMap.Keys) {
                if (type != PropType.ePropGift) {
                    baseList.Add(GameData.propMap[type]);
                }
            }
        }

        // The int overload of Random.Range excludes its upper bound, so index runs from 0 to
        // Count-1.
        int index = Random.Range(0, baseList.Count);
        PropAttribute attr = baseList[index];
        PropUI propUI = btnObj.GetComponent<PropUI>();
        SkillFxManager.ShowPropGiftFx(propUI.propIndex, attr);
        return true;
    }

    // 每次战场结束更新/或者保存新的数据
    public static void Reset() {
        // With the cache set to null, the next DoWork rebuilds it from the current
        // GameData.propMap.
        baseList = null;
    }
}

/// <summary>
/// Reveals one random grid that has a prop bound to it.
/// </summary>
public class PropMarkSkill : PropSkillBase {

    public PropMarkSkill() {
        isTargetAll = true;
    }

    public override bool DoWork() {
        base.DoWork();
        List<MaskGrid> bindPropGridList = GridWork.GetGridListByBindType(MaskGridBindType.eProp);
        // When no grid has a bound prop, nothing is revealed, but DoWork still reports success.
        if (CommonUtils.IsListValid(bindPropGridList)) {
            int index = Random.Range(0, bindPropGridList.Count);
            MaskGrid bindPropGrid = bindPropGridList[index];
            bindPropGrid.ForceTurnOver(false);
            SkillFxManager.ShowPropMarkFx(bindPropGrid.transform.localPosition);
        }
        return true;
    }
}

/// <summary>
/// Kills every available non-boss monster and leaves either blood or a bomb trap on each one's
/// cell.
/// </summary>
public class RandomGiftSkill : PropSkillBase {

    public RandomGiftSkill() {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips) {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }
        if (GameData.GetAvailableMonsterList().Count <= 0) {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }
        return true;
    }

    public override bool DoWork() {
        base.DoWork();

        List<Monster> effMohterList = GameData.GetAvailableMonsterList();
        for (int k = 0; k < effMohterList.Count; k++) {
            Monster monster = effMohterList[k];
            // Monsters that are already dead, and bosses, are left untouched.
            if (monster != null && monster.state != ActorState.eDied &&
                monster.monsterLvlType != MonsterLevelType.eBoss) {
                monster.ChangeState(ActorState.eDied);
                // blood or bomb
                float num = Random.Range(0.0f, 1.0f);
                // The float overload of Random.Range includes both ends, so num < 0.5 splits
                // roughly evenly between blood and bomb.
                if (num < 0.5f) {
                    InteractivePool.GenerateBlood(monster.MatrixPos, true);
                } else {
                    InteractivePool.GenerateTrap(monster.MatrixPos, TrapType.eBombTrap, true);
                }
            }
        }

        return true;
    }
}

/// <summary>
/// Repair item aimed at a ballista auxiliary rather than at a monster or a grid.
/// </summary>
public class ResetBallistaSkill : PropSkillBase {
    /// <summary>
    /// The ballista chosen through SeBallistatTarget, which DoWork reads.
    /// </summary>
    private BallistaAuxiliary mTargetAuxiliary = null;

    public ResetBallistaSkill() {
        isTargetAuxliary = true;
    }

    public override bool CheckIsTrigger(ref string tips) {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The ballista is stored before SetTarget(null) is called, so the field is already set
    /// whenever DoWork runs. The method returns whatever SetTarget returns.
    /// </summary>
    public bool SeBallistatTarget(BallistaAuxiliary target) {
        mTargetAuxiliary = target;
        return SetTarget(null);
    }

    public override bool DoWork() {
        base.DoWork();

        BallistaAuxiliary aux = mTargetAuxiliary;
        // With no stored ballista, DoWork shows nothing and still returns true.
        if (aux != null) {
            SkillFxManager.ShowBallistaFixFx(aux);
        }

        return true;
    }

    /// <summary>
    /// Offers every ballista in BallistaAuxiliary.usedList as a candidate, in list order; the cast
    /// requires each entry to be a GridBase.
    /// </summary>
    public override List<GridBase> GetDirectionTargets() {
        List<GridBase> directionTargets = new List<GridBase>(BallistaAuxiliary.usedList.Count);
        for (int k = 0; k < BallistaAuxiliary.usedList.Count; k++) {
            directionTargets.Add((GridBase)BallistaAuxiliary.usedList[k]);
        }
        return directionTargets;
    }
}

/// <summary>
/// Cuts a share of a non-boss monster's current HP.
/// </summary>
public class ScalpelSkill : PropSkillBase {
    public ScalpelSkill() {

    }

    public override bool DoWork() {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied) {
            // The cast requires target to be a Monster.
            Monster monster = (Monster)target;
            if (monster.monsterLvlType != MonsterLevelType.eBoss) {
                monster.AddDebuffState(ActorDebuffState.eForceBeHurted);
                // Damage is current Hp times effectVal, rounded up. For example, Hp 37 with
                // effectVal 0.5 gives 18.5, which becomes 19.
                monster.BeForcePhysicalAttacked(Mathf.CeilToInt(monster.Hp * attr.effectVal));
                return true;
            }
        }
        // Returns false for a missing, dead or boss target.
        return false;
    }

    /// <summary>
    /// Uses the same conditions DoWork checks: the monster is alive and is not a boss.
    /// </summary>
    public override bool CheckSkillCanEffectMonster(Monster monster) {
        return monster != null && monster.state != ActorState.eDied && monster.monsterLvlType != MonsterLevelType.eBoss;
    }
}

/// <summary>
/// Puts every available monster to sleep for one round by reusing a single shared SleepSkill.
/// </summary>
public class SleepExSkill : PropSkillBase {
    /// <summary>
    /// One SleepSkill shared by all instances; it is reconfigured for each monster just before
    /// SetTarget applies it.
    /// </summary>
    static protected SleepSkill root = new SleepSkill();

    public SleepExSkill() {
        isTargetAll = true;
        isTargetActive = false;
    }

    public override bool CheckIsTrigger(ref string tips) {
        // A failed base check and a boss battle both report the boss message.
        if (!base.CheckIsTrigger(ref tips) || GameData.isBossBattle) {
            tips = Localization.Get("ppc_boss");
            return false;
        }
        if (GameData.GetAvailableMonsterList().Count <= 0) {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }
        return true;
    }

    public override bool DoWork() {
        base.DoWork();

        // Clears isBeHited on every living visible monster before any sleep is applied.
        foreach (Monster mon in GameData.visiableMonsterList) {
            if (mon != null && mon.state != ActorState.eDied) {
                mon.isBeHited = false;
            }
        }
        List<Monster> effectList = GameData.GetAvailableMonsterList();
        for (int k = 0; k < effectList.Count; k++) {
            Monster monster = effectList[k];
            // Monsters carrying eAllImmune are skipped.
            if (monster != null && monster.state != ActorState.eDied &&
                !monster.IsHasBuffState(ActorBuffState.eAllImmune)) {
                // Each time, a fresh attribute with no mana cost and one round is set on the
                // shared skill, with the current hero as owner. This gives every target the same
                // one-round sleep.
                SkillBaseAttribute attr = new SkillBaseAttribute();
                attr.mpCost = 0;
                attr.round = 1;
                root.isRoot = true;
                root.isSetReleaseState = false;
                root.SetSkillAttr(attr);
                root.SetOwner(Hero.GetCurHero());
                root.SetTarget(monster);
            }
        }
        return true;
    }
}

/// <summary>
/// Summons a puppet on a random free cell.
/// </summary>
public class SneerPuppetCallSkill : PropSkillBase {
    public SneerPuppetCallSkill() {
        isTargetSelf = true;
    }

    public override bool DoWork() {
        base.DoWork();
        // 创建傀儡
        int index = Random.Range(0, GameData.usableGridList.Count);
        Vector2 row = GameData.usableGridList[index];
        Actor puppet = Puppet.GeneratorPuppet(MaskGrid.Det2Pos((int)row.x, (int)row.y, -2));
        // The puppet is passed by ref, so InitPuppet may replace it before ForceInit runs.
        Hero.GetCurHero().InitPuppet(ref puppet);
        puppet.ForceInit();
        // Removing the cell from the pool keeps later placements from using it.
        GameData.usableGridList.Remove(row);
        return true;
    }
}

/// <summary>
/// Converts all current souls into hero experience.
/// </summary>
public class Soul2ExpSkill : PropSkillBase {
    public Soul2ExpSkill() {
        isTargetSelf = true;
    }

    public override bool DoWork() {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied) {
            Hero hero = Hero.GetCurHero();
            int soulNum = MagicBltUI.MagicVal();
            MagicBltUI.DecreaseVal(soulNum);
            // Each soul is worth 5 experience, so 12 souls empty the counter and give 60.
            hero.AddExp(soulNum * 5);
            SkillFxManager.ShowItemSoulLantern();
            return true;
        }

        // Returns false without touching the souls when the target is missing or dead.
        return false;
    }
}

/// <summary>
/// Kills one ordinary monster outright and gains souls.
/// </summary>
public class SoulHarvestSkill : PropSkillBase {
    public SoulHarvestSkill() {
        isTargetActive = false;
    }

    public override bool DoWork() {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied) {
            target.ChangeState(ActorState.eDied);
            // effectVal is truncated, so 2.9 gives 2 souls.
            MagicBltUI.IncreaseVal((int)attr.effectVal);
            SkillFxManager.ShowSoulBurnFx(target.transform.localPosition);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only living monsters that are neither boss nor elite and lack eAllImmune qualify, and none
    /// do during a boss battle.
    /// </summary>
    public override bool CheckSkillCanEffectMonster(Monster monster) {
        return monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle &&
            monster.monsterLvlType != MonsterLevelType.eBoss && monster.monsterLvlType != MonsterLevelType.eElite &&
            !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }
}

/// <summary>
/// Drains HP from a target to heal the owner.
/// </summary>
public class SuckStoneSkill : PropSkillBase {
    public SuckStoneSkill() {

    }

    public override bool DoWork() {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied) {
            // 吸血石替换掉，没有中毒，直接进行伤害
            int maxHp = target.Hp;
            // Damage is the smaller of the target's current Hp and the truncated effectVal. Hp 8
            // with effectVal 20 drains 8, and Hp 50 drains 20; the owner regains exactly that
            // amount.
            if (maxHp > (int)attr.effectVal) {
                maxHp = (int)attr.effectVal;
            }
            target.BeForcePhysicalAttacked(maxHp, false, true);
            owner.RestoreHp(maxHp);
            return true;
        }
        return false;
    }
}

/// <summary>
/// Moves every available monster to a random free cell, then refreshes the shared grid state once.
/// </summary>
public class TransferExSkill : PropSkillBase {

    public TransferExSkill() {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips) {
        // The monster list is read before the base check, and the checks below use it.
        List<Monster> monsterList = GameData.GetAvailableMonsterList();
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }
        // 1.非boss战
        if (GameData.isBossBattle) {
            tips = Localization.Get("ppc_boss");
            return false;
        }

        // 2.可用怪物数量大于0
        if (monsterList.Count <= 0) {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }
        // 3.可用格子数小于怪物数量
        if (monsterList.Count >= GameData.usableGridList.Count) {
            // Needs strictly more free cells than monsters: 3 monsters with 3 cells are refused,
            // while 3 with 4 are accepted.
            tips = Localization.Get("ppc_transfer_prop");
            return false;
        }
        return true;
    }

    public override bool DoWork() {
        base.DoWork();

        List<Monster> monsterList = GameData.GetAvailableMonsterList();
        foreach (Monster monster in monsterList) {
            if (monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle) {
                monster.StopAllAnim();
                // The chosen cell leaves the pool and the monster's old cell joins it, so the pool
                // size stays constant and a later monster may land on a cell just vacated.
                int index = Random.Range(0, GameData.usableGridList.Count);
                Vector2 newPos = GameData.usableGridList[index];
                GameData.usableGridList.Remove(newPos);
                GameData.usableGridList.Add(monster.MatrixPos);
                DisappearinglScene.RemoveFromDisappearedList(monster.MatrixPos);
                // The name is built from the new coordinates; for example, (3, 5) gives
                // monster_35.
                monster.gameObject.name = "monster_" + ((int)newPos.x).ToString() + ((int)newPos.y).ToString();
                // 1.更新怪物新旧位置
                GridWork.UpdateGrids((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, false);
                SkillFxManager.ShowTransferMonsterBeginFx(monster.transform.localPosition);
                // 2.更新远程怪物攻击格子列表
                if (!GridWork.IsRemoteMonsterInAtkRange((int)monster.MatrixPos.x, (int)monster.MatrixPos.y)) {
                    // The grid update, the begin effect and this check all run while MatrixPos
                    // still holds the old cell. If that cell lies outside every remote monster's
                    // attack range, it is added to remoteMonsterGridList.
                    GridWork.remoteMonsterGridList.Add(monster.MatrixPos);
                }

                // From here on, MatrixPos is the new cell, and FitPosition moves the object there.
                monster.MatrixPos = newPos;
                monster.FitPosition();
                monster.isTransfered = true;
                if (monster.rangeMode == AttackRange.eClose) {
                    // 跳过设置攻击范围地块通知，强制攻击
                    GridWork.UpdateGrids((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, true, false);
                } else {
                    GridWork.UpdateGrids((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true);
                }
                SkillFxManager.ShowTransferMonsterEndFx(monster.transform.localPosition);
            }
        }

        // These three refreshes run once, after all the monsters have moved.
        DisappearinglScene.UpdateDisappearedList();
        GridWork.UpdateRemoteMonsterGrids();
        GridWork.UpdateClearTrapGrids();
        return true;
    }
}

/// <summary>
/// Moves one non-boss monster to a random free cell.
/// </summary>
public class TransferSkill : PropSkillBase {
    public TransferSkill() {

    }

    public override bool CheckIsTrigger(ref string tips) {
       // An empty usableGridList refuses without writing tips; a boss battle refuses with the boss
       // message.
       if (!base.CheckIsTrigger(ref tips) || GameData.usableGridList.Count <= 0) {
            return false;
        }

        if (GameData.isBossBattle) {
            tips = Localization.Get("ppc_boss");
            return false;
        }
        return true;
    }

    public override bool DoWork() {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied) {
            // The cast requires target to be a Monster.
            Monster monster = (Monster)target;
            if (monster.monsterLvlType != MonsterLevelType.eBoss) {
                monster.StopAllAnim();
                // Uses the same cell swap as TransferExSkill: the new cell leaves usableGridList
                // and the old one returns to it.
                int index = Random.Range(0, GameData.usableGridList.Count);
                Vector2 newPos = GameData.usableGridList[index];
                GameData.usableGridList.Remove(newPos);
                GameData.usableGridList.Add(monster.MatrixPos);
                DisappearinglScene.RemoveFromDisappearedList(monster.MatrixPos);
                monster.gameObject.name = "monster_" + ((int)newPos.x).ToString() + ((int)newPos.y).ToString();
                // 1.更新怪物新旧位置
                GridWork.UpdateGrids((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, false);
                SkillFxManager.ShowTransferMonsterBeginFx(monster.transform.localPosition);

                // 2.更新远程怪物攻击格子列表
                if (!GridWork.IsRemoteMonsterInAtkRange((int)monster.MatrixPos.x, (int)monster.MatrixPos.y)) {
                    // This is checked against the old cell, before MatrixPos changes.
                    GridWork.remoteMonsterGridList.Add(monster.MatrixPos);
                }
                monster.MatrixPos = newPos;
                monster.FitPosition();
                monster.isTransfered = true;
                SkillFxManager.ShowTransferMonsterEndFx(monster.transform.localPosition);
                if(monster.rangeMode == AttackRange.eClose) {
                    // 跳过设置攻击范围地块通知，强制攻击
                    GridWork.UpdateGrids((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true, true, false);
                } else {
                    GridWork.UpdateGrids((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, true);
                }
                
                // Here the shared refreshes run right after the single move.
                GridWork.UpdateRemoteMonsterGrids();
                GridWork.UpdateClearTrapGrids();
                DisappearinglScene.UpdateDisappearedList();
                return true;
            }
        }

        // Returns false for a missing, dead or boss target.
        return false;
    }
}

/// <summary>
/// Disarms a number of random traps, taking the count from the truncated effectVal.
/// </summary>
public class TrapCleanSkill : PropSkillBase {
    public TrapCleanSkill() {
        isTargetAll = true;
    }

    public override bool DoWork() {
        base.DoWork();
        CleanTraps((int)attr.effectVal);
        return true;
    }

    /// <summary>
    /// Picks up to count distinct trap grids. Each pick is removed from the local list, so none
    /// repeats, and the loop never runs more times than there were traps: 5 traps with count 2
    /// disarm 2, and 1 trap with count 3 disarms 1.
    /// </summary>
    public static void CleanTraps(int count) {
        List<MaskGrid> bindATrapGridList = GridWork.GetGridListByBindType(MaskGridBindType.eTrap);
        int num = 0;
        if (CommonUtils.IsListValid(bindATrapGridList)) {
            for (int i = bindATrapGridList.Count - 1; i >= 0; i--) {
                if (num >= count) {
                    break;
                }
                int index = Random.Range(0, bindATrapGridList.Count);
                MaskGrid maskGrid = bindATrapGridList[index];
                bindATrapGridList.RemoveAt(index);
                TrapBase trap = maskGrid.bindObject.GetComponent<TrapBase>();
                // Each trap is switched off and its grid turned over before trap.UpdateGrids
                // refreshes the grid state.
                trap.TrapEffective = false;
                maskGrid.ForceTurnOver(false);
                trap.UpdateGrids(false, false, false);
                num++;
            }
        }
    }
}

/// <summary>
/// Reveals the traps and places a trap mark on the chosen grid.
/// </summary>
public class TrapMarkSkill : PropSkillBase {

    public TrapMarkSkill() {
        isTargetGrid = true;
    }

    public override bool DoWork() {
        base.DoWork();

        if (gridTarget != null) {
            // HelpBehavior receives the current list of every trap-bound grid.
            HelpBehavior.GetInstance().ShowTraps(GridWork.GetGridListByBindType(MaskGridBindType.eTrap));
            GameObject trapMarkPrefab = Resources.Load<GameObject>(GameData.GetBattlePrefabPath("trap_mark"));
            GameObject go = GameObject.Instantiate(trapMarkPrefab);
            // The name is "mark_" followed by the x and y concatenated.
            go.name = "mark_" + gridTarget.MatrixPos.x + gridTarget.MatrixPos.y;
            go.transform.parent = GameData.GetLayerByName("battleLayer1").transform;
            go.transform.localScale = Vector3.one;

            TrapMark trapMark = go.GetComponent<TrapMark>();
            trapMark.MatrixPos = gridTarget.MatrixPos;
            trapMark.FitPosition();
            // The marked cell leaves usableGridList so that transfers and puppet summons don't
            // pick it, and only then is SetOccupancy called.
            GameData.usableGridList.Remove(trapMark.MatrixPos);
            trapMark.SetOccupancy();
        }
        return true;
    }
}

/// <summary>
/// Refuses when GameData.maskList is empty; DoWork adds nothing beyond base.DoWork.
/// </summary>
public class TurnOverAllGridsSkill : PropSkillBase {
    public TurnOverAllGridsSkill() {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips) {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }
        if (GameData.maskList.Count <= 0) {
            tips = Localization.Get("ppc_turnover_all");
            return false;
        }
        return true;
    }

    public override bool DoWork() {
        base.DoWork();
        return true;
    }
}

/// <summary>
/// Turns over the chosen grid and shows the grave shovel effect.
/// </summary>
public class TurnoverGridSkill : PropSkillBase {
    public TurnoverGridSkill() {
        isTargetForgeGrid = true;
    }

    public override bool DoWork() {
        base.DoWork();
        // The cast requires gridTarget to be a MaskGrid.
        if (gridTarget != null) {
            ((MaskGrid)gridTarget).ForceTurnOver(false);
            SkillFxManager.ShowGraveShovel(gridTarget.transform.localPosition);
        }

        return true;
    }
}

/// <summary>
/// Unblocks the grids around a target cell and places an unblock mark there.
/// </summary>
public class UnblockSkill : PropSkillBase {

    public UnblockSkill() {
        isTargetGrid = true;
    }

    public override bool DoWork() {
        base.DoWork();
        if (gridTarget != null) {
            // Only grids not already in eUnblock have their state and mask changed and are redrawn
            // as explored.
            List<MaskGrid> effectList = GridWork.Get8GridList(gridTarget.MatrixPos);
            foreach (var grid in effectList) {
                if (grid.gridState != GridState.eUnblock) {
                    grid.gridState = GridState.eUnblock;
                    grid.ChangeMask(GridState.eUnblock);
                    MaskControl.instance.DrawGrid((int)grid.MatrixPos.x, (int)grid.MatrixPos.y, MaskExploreType.eExplore);
                }
            }
            GameObject trapMarkPrefab = Resources.Load<GameObject>(GameData.GetBattlePrefabPath("unblock_mark"));
            GameObject go = GameObject.Instantiate(trapMarkPrefab);
            go.name = "mark_" + gridTarget.MatrixPos.x + gridTarget.MatrixPos.y;
            go.transform.parent = GameData.GetLayerByName("battleLayer1").transform;
            go.transform.localScale = Vector3.one;

            UnBlockMark unBlock = go.GetComponent<UnBlockMark>();
            unBlock.MatrixPos = gridTarget.MatrixPos;
            unBlock.FitPosition();
            // As with the trap mark, the marked cell is taken out of usableGridList.
            GameData.usableGridList.Remove(unBlock.MatrixPos);
            unBlock.SetOccupancy();
        }
        return true;
    }
}
