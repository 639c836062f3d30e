/*
 * Pairs a debuff state with the GameObject that displays it.
 */
using UnityEngine;

// 角色身上显示的减益特效对象
public class MonsterDebufferObject
{
    public ActorDebuffState type;
    public GameObject gameObject;
}
