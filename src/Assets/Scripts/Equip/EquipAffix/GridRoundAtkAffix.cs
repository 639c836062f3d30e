/*
 * Grid-round affix that, once the base check passes and the triggering grid holds a monster,
 * schedules a physical hit of affectVal on that monster after 0.2 seconds. AutoWork returns true
 * even when no monster is found.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 临时定义和列举的词条，没有统一的编号和使用场景，
/// 之前的词条有一套统一的编号和使用场景，用词条编号索引和使用场景索引来确定具体的词条
/// </summary>
public class GridRoundAtkAffix : GridRoundAffixBase
{
    public GridRoundAtkAffix()
    {

    }
    public override bool AutoWork()
    {
        if (!base.AutoWork()) return false;
        if (targetGrid != null && targetGrid.bindObject != null && targetGrid.bindType==MaskGridBindType.eMonster
            && !isSuspend )
        {
            Monster monster = targetGrid.bindObject.GetComponent<Monster>();
            // The coroutine runs on the monster's own component, so it stops if that GameObject is
            // destroyed or deactivated before the wait ends.
            monster.StartCoroutine(DelayToAttack(monster));
        }
        Debug.Log("GridRoundAtkAffix trigger!");
        return true;
    }
    protected IEnumerator DelayToAttack(Monster monster)
    {
        yield return new WaitForSeconds(0.2f);
        // Forcing the hurt state and dropping eCanNotBeHurted before the call lets the hit land on
        // a monster that would otherwise ignore damage.
        monster.AddDebuffState(ActorDebuffState.eForceBeHurted, true);

        monster.RemoveBehaviorState(ActorBehaviorState.eCanNotBeHurted);
        // affectVal is truncated to int, so 12.7 deals 12.
        monster.BePhysicalAttacked(owner, (int)affectVal, EquipSlot.eMainHand, false, true);
        GameData.EventWork();
        yield return 0;
    }
}
