/*
 * A crossbow on the grid that fires once in a chosen direction, dealing physical damage equal to
 * the scene monster HP to every available monster in the same line beyond it. A left click before
 * a direction is set opens a direction picker; SetDirection then rotates the sprite, and half a
 * second later Shoot fires. After a direction is set, further left clicks hand this object to
 * PropUI.SetBallista instead. A used crossbow stays in the static usedList until Reset removes it
 * and clears its state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 弩
/// </summary>
public class BallistaAuxiliary : AuxiliaryBase
{
    public MutiSpriteAnimation spriteAni;

    protected ToolTipAlignType direction;

    private bool settedDirection;

    protected override void Start()
    {
        base.Start();

        Singleton2Mono<AudioManager>.GetInstance().PlayBowAppear();
    }

    /// <summary>
    /// The direction is stored before FitPosition runs, because FitPosition calls ChangeDirection,
    /// which reads it.
    /// </summary>
    public void SetDirection(ToolTipAlignType dir)
    {
        direction = dir;

        FitPosition();

        settedDirection = true;


        // Each call starts a new delayed shot; Shoot only fires while isUsed is false.
        StartCoroutine(DelayMethod());
    }

    private IEnumerator DelayMethod()
    {
        yield return new WaitForSeconds(0.5f);
        Shoot();
    }

    public override void FitPosition()
    {
        base.FitPosition();

        ChangeDirection();
    }

    protected void ChangeDirection()
    {
        // eError means no direction yet and is swapped for a random one from eTop to eRight; int
        // Random.Range excludes its max, hence the +1, and this depends on eTop through eRight
        // being consecutive enum values.
        if (direction == ToolTipAlignType.eError)
        {
            direction = (ToolTipAlignType)UnityEngine.Random.Range((int)ToolTipAlignType.eTop, (int)ToolTipAlignType.eRight + 1);
        }

        switch (direction)
        {
            // Each case rotates the sprite to face its direction and shifts it 20 units from the
            // center that way.
            case ToolTipAlignType.eTop:
                spriteAni.transform.localRotation = Quaternion.Euler(0, 0, 0);
                spriteAni.transform.localPosition = new Vector3(0, 20, 0);
                break;
            case ToolTipAlignType.eBottom:
                spriteAni.transform.localRotation = Quaternion.Euler(0, 0, 180);
                spriteAni.transform.localPosition = new Vector3(0, -20, 0);
                break;
            case ToolTipAlignType.eLeft:
                spriteAni.transform.localRotation = Quaternion.Euler(0, 0, 90);
                spriteAni.transform.localPosition = new Vector3(-20, 0, 0);
                break;
            case ToolTipAlignType.eRight:
                spriteAni.transform.localRotation = Quaternion.Euler(0, 0, 270);
                spriteAni.transform.localPosition = new Vector3(20, 0, 0);
                break;
        }
    }

    /// <summary>
    /// Here MatrixPos.x is the vertical index and y the horizontal one: eTop takes monsters with
    /// smaller x in the same column, eBottom larger x, eLeft same row with smaller y, eRight larger
    /// y. Example: at (3,2) facing eTop, monsters at (0,2) and (2,2) are hit, while (4,2) and (3,1)
    /// are not.
    /// </summary>
    protected List<Monster> GetMonsterListByDirection()
    {
        List<Monster> monsters = new List<Monster>();

        List<Monster> aliveMonsters = GameData.GetAvailableMonsterList();
        foreach (Monster monster in aliveMonsters)
        {
            switch (direction)
            {
                case ToolTipAlignType.eTop:
                    if (monster.MatrixPos.x < MatrixPos.x)
                    {
                        if (monster.MatrixPos.y == MatrixPos.y)
                            monsters.Add(monster);
                    }

                    break;
                case ToolTipAlignType.eBottom:
                    if (monster.MatrixPos.x > MatrixPos.x)
                    {
                        if (monster.MatrixPos.y == MatrixPos.y)
                            monsters.Add(monster);
                    }

                    break;
                case ToolTipAlignType.eLeft:
                    if (monster.MatrixPos.x == MatrixPos.x)
                    {
                        if (monster.MatrixPos.y < MatrixPos.y)
                            monsters.Add(monster);
                    }

                    break;
                case ToolTipAlignType.eRight:
                    if (monster.MatrixPos.x == MatrixPos.x)
                    {
                        if (monster.MatrixPos.y > MatrixPos.y)
                            monsters.Add(monster);
                    }

                    break;
            }
        }

        return monsters;
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();

        // Once a direction is set, clicks go to PropUI instead of reopening the picker.
        if (settedDirection)
        {
            PropUI.SetBallista(this);
        }
        else
        {
            CommonTooltip.Instance.ShowXbowDirection(true, this);
        }
    }

    private void Shoot()
    {
        // Guarded by isUsed so the crossbow fires at most once until Reset clears the flag.
        if (isUsed == false)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayBowShot();

            spriteAni.PlayAtSheetIndex(1, false);
            isUsed = true;

            List<Monster> monsterList = GetMonsterListByDirection();
            if (monsterList.Count > 0)
            {
                foreach (Monster monster in monsterList)
                {
                    monster.AddDebuffState(ActorDebuffState.eForceBeHurted, true);
                    // Every target first gets eForceBeHurted, then takes physical damage equal to
                    // the scene monster HP attribute.
                    monster.BeForcePhysicalAttacked(GameData.sceneMonsterAttr.hp, false, true);
                }
            }

            StatisticsAuxiliary();

			// Kept in the shared list so used crossbows can be found later and reset.
			usedList.Add(this);
        }
    }

    /// <summary>
    /// Uses the fixed sprite name bow rather than the current sprite.
    /// </summary>
    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, auxiliaryAttr.name, auxiliaryAttr.detail, sprite.atlas, "bow", null, null, !hasStartShowed);
    }

    /// <summary>
    /// Static and shared by all crossbows; an entry stays until that crossbow's Reset runs.
    /// </summary>
    public static List<BallistaAuxiliary> usedList = new List<BallistaAuxiliary>();

    /// <summary>
    /// direction is not cleared here, so it keeps its old value until the next SetDirection.
    /// </summary>
    public void Reset()
    {
        usedList.Remove(this);
        isUsed = false;
        settedDirection = false;
        spriteAni.Reset();
    }

    public override void OnCursorOn()
    {
        // The cursor shows the magic-attack style whenever PropUI has a current skill, and the
        // normal style otherwise.
        if(PropUI.GetCurrentSkill() == null)
        {
            CustomCursor.Instance.Type = CustomCursorType.eNormal;
        }
        else
        {
            CustomCursor.Instance.Type = CustomCursorType.eMagicAttack;
        }
    }
}
