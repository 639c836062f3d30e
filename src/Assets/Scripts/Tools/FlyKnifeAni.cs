/*
 * On arrival, a living ranged monster becomes a close-range one, is dropped from the remote list
 * and has its attack icon swapped; the knife is destroyed either way.
 */
using UnityEngine;

// 飞刀：命中远程怪后使其变为近战
public class FlyKnifeAni : MonoBehaviour
{
    [HideInInspector]
    public Monster monster;

    public void OnMoveToEnd()
    {
        if (monster != null && monster.state != ActorState.eDied && monster.rangeMode == AttackRange.eRemote)
        {
            monster.rangeMode = AttackRange.eClose;
            MonsterBase.remoteMonsterList.Remove(monster);
            monster.attackTypeComponent.spriteName = monster.attackMode == AttackMode.eMagicAttack ? "attackTypeMagicClose" : "attackTypePhysicClose";
        }
        NGUITools.Destroy(gameObject);
    }
}
