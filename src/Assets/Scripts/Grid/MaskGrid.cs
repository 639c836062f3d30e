/*
 * One covering tile of the board, holding a GridState, an optional bound object revealed on
 * opening, and a single saved preState used by GridWork.UpdateGrid and PushState/PopState. A
 * player click or a forced open records the cell as opened and runs DisableSelf. DisableSelf hides
 * the tile, reveals bound content or unblocks neighbours, and refreshes GameData.unblockGridList.
 * For a single player turn it then awards soul, advances monsters and auto actors, and checks
 * remote monsters. isMultiGrid marks batch or forced opens, which skip those turn-ending steps and
 * reset the flag afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaskGrid : GridBase
{
    public GridState gridState = GridState.eMask;

    public UnityEngine.GameObject bindObject;

    public MaskGridBindType bindType;

    /// <summary>
    /// Saved state restored by PopState or UpdateGrid; eUnknow means nothing is saved.
    /// </summary>
    public GridState preState;

    /// <summary>
    /// When true, the open is not a player turn: round gating in OnLeftClick and the turn-end steps
    /// in DisableSelf are skipped.
    /// </summary>
    public bool isMultiGrid;

    public UISprite maskSprite;

    /// <summary>
    /// Alpha values applied by ChangeMask: maskAlpha for eMask, unblockAlpha for eUnblock.
    /// </summary>
    public float maskAlpha = 1f;

    public float unblockAlpha = 0.65f;

    public float blockAlpha = 1f;

    public TweenScale maskTweenScale;

    public GameObject torch;

    /// <summary>
    /// When set, OnLeftClick opens the tile whatever its state.
    /// </summary>
    public static bool isDestoryPalaceEnabled = false;

    /// <summary>
    /// Objects destroyed, and the list emptied, when the tile disappears.
    /// </summary>
    public List<GameObject> clearObjs = new List<GameObject>();

    /// <summary>
    /// Must match the names GridWork searches for; row 3 and column 12 gives "mask_312".
    /// </summary>
    public static string GetGridObjName(int row, int col)
    {
        return "mask_" + row.ToString() + col.ToString();
    }

    public static Vector3 Det2Pos(int row, int col, int z = 0)
    {
        return GridBase.GetPositionInGameScene(row, col, z);
    }

    /// <summary>
    /// Inverts the layout, using the sub-scene origins outside the main scene: row = round((top
    /// origin - y) / gridHeight) and column = round((x - left origin) / gridWidth). For example,
    /// with a top origin of 300 and a gridHeight of 100, y = 100 gives row 2.
    /// </summary>
    public static Vector2 Pos2Det(Vector3 pos)
    {
        int num = (GameData.curSceneType != SceneType.eMain) ? GameMacro.layoutSubSceneLeftOrigin : GameMacro.layoutLeftOrigin;
        int num2 = (GameData.curSceneType != SceneType.eMain) ? GameMacro.layoutSubSceneTopOrigin : GameMacro.layoutTopOrigin;
        int num3 = GameMacro.gridWidth;
        float num4 = (float)GameMacro.gridHeight;
        int num5 = Mathf.RoundToInt(((float)num2 - pos.y) / num4);
        int num6 = 0;
        int num7 = Mathf.RoundToInt((pos.x - (float)num - (float)num6) / (float)num3);
        return new Vector2((float)num5, (float)num7);
    }

    protected override void Awake()
    {
        occupancyType = GridOccupancyType.eOccupancyNone;
    }

    /// <summary>
    /// Marks the open as non-turn, so the click skips round gating and DisableSelf skips the
    /// turn-end steps.
    /// </summary>
    public void TriggerClick()
    {
        isMultiGrid = true;
        OnLeftClick();
    }

    /// <summary>
    /// Opens without OnLeftClick's state checks and sets eFree without redrawing the mask. A
    /// remote-range monster binding turns the open back into a single turn, so the affix targets
    /// are set and the monster round runs.
    /// </summary>
    public void ForceTurnOver(bool needSound = true)
    {
        isMultiGrid = true;
        if (bindObject != null && bindType == MaskGridBindType.eMonster)
        {
            Monster component = bindObject.GetComponent<Monster>();
            if (component != null && component.rangeMode == AttackRange.eRemote)
            {
                isMultiGrid = false;
            }
        }
        GameData.openedGridList.Add(MatrixPos);
        DebugInfo.SetLuckyInfo("Lucky Event: None");
        gridState = GridState.eFree;
        base.StartCoroutine(DisableSelf(0f, needSound));
    }

    /// <summary>
    /// Opens instantly, with no coroutine, no sound and no neighbour update (updateMask is false).
    /// A plain cell is added to usableGridList unless it is the entry cell.
    /// </summary>
    public void OnlyOpenGrid()
    {
        SetSelfDisappear();
        if (torch)
        {
            torch.SetActive(true);
        }
        if (bindType != MaskGridBindType.eUnknow)
        {
            DoBindWork(false, false);
        }
        else
        {
            bool flag = true;
            if (matrixPos.Equals(GameData.entryVector))
            {
                flag = false;
            }
            if (flag)
            {
                GameData.usableGridList.Add(matrixPos);
            }
        }
    }

    public override void OnLeftClick()
    {
        Hero curHero = Hero.GetCurHero();
        if (!isMultiGrid)
        {
            // A player click is ignored until a hero exists and both the monster and hero rounds
            // have completed.
            if (!(curHero != null) || !MonsterBase.isRoundCompleted || !Hero.isRoundCompleted)
            {
                return;
            }
        }
        // The click opens only an eUnblock tile, any tile while the palace flag is set, or an
        // eBlock tile while the hero's crush flag is on. Other blocked clicks replay the shake
        // tween and a refusal sound.
        if (gridState != GridState.eUnblock && !isDestoryPalaceEnabled)
        {
            if (gridState != GridState.eBlock || !curHero.isCrushBlockGrid)
            {
                if (gridState == GridState.eBlock)
                {
                    maskTweenScale.ResetToBeginning();
                    maskTweenScale.PlayForward();
                    Singleton2Mono<AudioManager>.GetInstance().PlayRedCrossSound();
                }
                return;
            }
        }
        float waitTime = 0f;
        bool needSoundFx = true;
        // Crushing consumes the hero's flag, treats the open as non-turn, waits 0.21 s for the
        // effect, and mutes the open sound.
        if (curHero.isCrushBlockGrid && gridState == GridState.eBlock)
        {
            curHero.isCrushBlockGrid = false;
            isMultiGrid = true;
            SkillFxManager.CrushBlockSkill(base.transform.localPosition);
            waitTime = 0.21f;
            needSoundFx = false;
        }
        GameData.openedGridList.Add(MatrixPos);
        ChangeMask(GridState.eFree);
        base.StartCoroutine(DisableSelf(waitTime, needSoundFx));
    }

    public override void OnRightClick()
    {
    }

    /// <summary>
    /// Destroys the listed objects and then clears the list, so a second call finds nothing to
    /// destroy.
    /// </summary>
    public void SetSelfDisappear()
    {
        base.gameObject.SetActive(false);
        foreach (GameObject go in this.clearObjs)
        {
            NGUITools.Destroy(go);
        }
        this.clearObjs.Clear();
    }

    private IEnumerator DisableSelf(float waitTime, bool needSoundFx)
    {
        // Only single-turn opens become the affix target tile.
        if (!isMultiGrid)
        {
            GridRoundAffixBase.targetGrid = this;
            GridTurnOverAffixBase.targetGrid = this;
        }
        yield return new WaitForSeconds(waitTime);
        SetSelfDisappear();
        if (torch)
        {
            torch.SetActive(true);
        }
        RandomTask.SendStepCount();
        if (bindType != MaskGridBindType.eUnknow)
        {
            DoBindWork(needSoundFx, true);
        }
        else
        {
            // The entry cell gets no open effect and is not added to usableGridList.
            bool isUsable = true;
            if (!matrixPos.Equals(GameData.entryVector))
            {
                SkillFxManager.MaskOpenFx(this);
            }
            else
            {
                isUsable = false;
            }
            if (needSoundFx)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayOpenMask();
            }
            // The neighbour update must run before OpenGrid, which receives the touched positions.
            Vector2[] open_list = GridWork.UpdateGrids((int)matrixPos.x, (int)matrixPos.y, false, false, false);
            if (isUsable)
            {
                GameData.usableGridList.Add(matrixPos);
            }
            MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, open_list);
        }
        // Rebuilt after the neighbour update so that it reflects the newly unblocked cells.
        GameData.unblockGridList = GridWork.GetUnblockGridList();
        if (!isMultiGrid)
        {
            // The soul reward is 1, plus extraSoul with a 1% chance unless carry-over is banned.
            int num = 1;
            if (CommonUtils.CheckRate(0.01f))
            {
                num += ((!GameData.isBanCarryover) ? GameData.extraSoul : 0);
            }
            MonsterBase.GiveSoul(null, base.transform, num);
            MonsterBase.DoMonstersRound(null, false);
            AutoWork();
        }
        else
        {
            // Resets the flag so that the next click on this tile counts as a normal turn.
            isMultiGrid = false;
        }
        GameData.EventWork();
        GridWork.UpdateRemoteMonsterGrids();
        GridWork.UpdateClearTrapGrids();
    }

    /// <summary>
    /// Runs every auto actor's turn-over handler before any of their round handlers. The remote
    /// monster check is hosted on HelpBehavior because this tile is already inactive, and Unity
    /// does not run coroutines on inactive objects.
    /// </summary>
    public bool AutoWork()
    {
        if (!isMultiGrid)
        {
            foreach (Actor actor in GameData.autoList)
            {
                actor.DoGridTurnOverByList();
            }
            foreach (Actor actor2 in GameData.autoList)
            {
                actor2.DoGridRoundByList();
            }
        }
        HelpBehavior.GetInstance().StartCoroutine(DelayCheckForRemoteMonseter());
        return true;
    }

    public IEnumerator DelayCheckForRemoteMonseter()
    {
        // Waits frame by frame until both rounds report completion, so the reveal sees the settled
        // board.
        while (!MonsterBase.isRoundCompleted || !Hero.isRoundCompleted)
        {
            yield return null;
        }
        GridWork.CheckShowForRemoteMonster(this);
        yield return null;
    }

    /// <summary>
    /// Saves only when the slot is empty, so nested pushes still restore the original state.
    /// </summary>
    public void PushState(GridState state)
    {
        if (preState == GridState.eUnknow)
        {
            preState = gridState;
        }
        gridState = state;
        ChangeMask(gridState);
    }

    /// <summary>
    /// Restores only when no blocking monster is adjacent; otherwise the pushed state stays and
    /// preState is kept.
    /// </summary>
    public void PopState()
    {
        if (!GridWork.CheckMonstersAround((int)matrixPos.x, (int)matrixPos.y))
        {
            gridState = preState;
            preState = GridState.eUnknow;
            ChangeMask(gridState);
        }
    }

    /// <summary>
    /// eFree and the other states change nothing here; eBlock replays the shake tween without
    /// touching the alpha.
    /// </summary>
    public void ChangeMask(GridState state)
    {
        switch (state)
        {
        case GridState.eUnblock:
            maskSprite.alpha = unblockAlpha;
            maskTweenScale.gameObject.SetActive(false);
            break;
        case GridState.eBlock:
            maskTweenScale.gameObject.SetActive(true);
            maskTweenScale.ResetToBeginning();
            maskTweenScale.PlayForward();
            break;
        case GridState.eMask:
            maskSprite.alpha = maskAlpha;
            maskTweenScale.gameObject.SetActive(false);
            break;
        }
    }

    public void RemoveBindObject()
    {
        bindObject = null;
        bindType = MaskGridBindType.eUnknow;
    }

    /// <summary>
    /// Chooses the open sound from the binding: the monster's level for monster bindings, a
    /// separate sound for a SubSceneEntry, and a default for anything else. Callers must ensure
    /// bindObject is set.
    /// </summary>
    protected void DoSoundWork(bool isNeedSoundFx)
    {
        if (isNeedSoundFx)
        {
            if (bindType == MaskGridBindType.eMonster)
            {
                Monster monster = bindObject.GetComponent<Monster>();
                if (monster != null)
                {
                    if (monster.monsterLvlType == MonsterLevelType.eNormal)
                    {
                        Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWM();
                    }
                    else
                    {
                        Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWE();
                    }
                }
                else if (bindObject.GetComponent<SubSceneEntry>() != null)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWA();
                }
                else
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWT();
                }
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWT();
            }
        }
    }

    /// <summary>
    /// Does nothing when there is no bound object. Gate bindings open their neighbours only when
    /// updateMask is true, which is the case from DisableSelf and not from OnlyOpenGrid.
    /// </summary>
    protected void DoBindWork(bool isNeedSoundFx, bool updateMask)
    {
        if (bindObject)
        {
            DoSoundWork(isNeedSoundFx);
            if (bindType == MaskGridBindType.eMainScene)
            {
                ShowGate();
            }
            if (updateMask)
            {
                if (bindType == MaskGridBindType.eMainScene || bindType == MaskGridBindType.eSubSceneArena || bindType == MaskGridBindType.eSubSceneCarnival || bindType == MaskGridBindType.eSubSceneCommon || bindType == MaskGridBindType.eSubSceneTurnOver)
                {
                    Vector2[] open_list = GridWork.UpdateGrids((int)matrixPos.x, (int)matrixPos.y, false, false, false);
                    MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, open_list);
                }
            }
            if (bindType == MaskGridBindType.eMonster)
            {
                Monster monster = bindObject.GetComponent<Monster>();
                if (monster != null && GameData.visiableMonsterList.IndexOf(monster) == -1)
                {
                    GameData.visiableMonsterList.Add(monster);
                }
            }
            bindObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the bound object and creates a gate at this tile's local position.
    /// </summary>
    protected void ShowGate()
    {
        bindObject.SetActive(false);
        ElementsFactory.GenerateGate(bindType, base.transform.localPosition, SceneType.eSubCommon);
    }

    /// <summary>
    /// Integer-coordinate form of GridWork.FindMaskGrid; it returns null for missing or inactive
    /// tiles.
    /// </summary>
    public static MaskGrid GetMaskGrid(int row, int col)
    {
        GameObject gameObject = GameObject.Find(GetGridObjName(row, col));
        if (gameObject)
        {
            return gameObject.GetComponent<MaskGrid>();
        }
        return null;
    }
}
