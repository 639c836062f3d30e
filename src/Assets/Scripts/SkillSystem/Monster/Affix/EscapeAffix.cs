/*
 * After the owner is hit on a round, moves it to a random usable grid, where it is hidden and
 * inactive, and strips its attack and hp up and down states.
 */
using UnityEngine;
using System.Collections.Generic;

public class EscapeAffix : RoundAffixBase
{
    public EscapeAffix()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // Returns false without moving the owner when it is dead, was not hit, is suspended or is
        // inactive.
        if (owner == null || owner.state == ActorState.eDied || !owner.isBeHited || isSuspend || owner.IsHasBehaviorState(ActorBehaviorState.eInActive))
        {
            return false;
        }

        List<MaskGrid> gridList = GridWork.GetUsableGridList();
        // With no usable grid nothing moves, yet the call still returns true.
        if (gridList.Count > 0)
        {
            SkillFxManager.ShowTransferMonsterBeginFx(GridBase.GetPositionInGameScene((int)owner.MatrixPos.x, (int)owner.MatrixPos.y, 0f));
            int randomVal = Random.Range(0, gridList.Count);
            MaskGrid curGrid = gridList[randomVal];
            curGrid.bindObject = owner.gameObject;
            curGrid.bindType = MaskGridBindType.eMonster;
            curGrid.SetOccupancy();
            // The old position is kept because the disappeared-list and grid-update steps below
            // need it after MatrixPos has been overwritten.
            Vector2 preMatrixPos = owner.MatrixPos;
            owner.StopAllAnim();
            owner.Disappear();
            // The coordinates are joined with no separator; for example, (3, 12) gives
            // monster_312.
            owner.gameObject.name = "monster_" + ((int)curGrid.MatrixPos.x).ToString() + ((int)curGrid.MatrixPos.y).ToString();
            owner.MatrixPos = curGrid.MatrixPos;
            owner.FitPosition();
            owner.gameObject.SetActive(false);
            owner.RemoveDebuffState(ActorDebuffState.eAtkDown);
            owner.RemoveBuffState(ActorBuffState.eAtkUp);
            owner.RemoveDebuffState(ActorDebuffState.eHpDown);
            owner.RemoveBuffState(ActorBuffState.eHpUp);
            DisappearinglScene.RemoveFromDisappearedList(preMatrixPos);
            HelpBehavior.GetInstance().DelayUpdateGrids(preMatrixPos);
            ((Monster)owner).ForceInitEx();
            owner.CheckRoundEnd(false);
        }
        Debug.Log("EscapeAffix!");
        return true;
    }
}
