/*
 * In the effect-work form of the ranged monster attack, OnMoveToEnd makes the monster attack hero
 * when isRealAttack is set and both are assigned. It then waits one second before isEnd lets
 * CheckEnd report completion, after which EndWork destroys the object.
 */
using UnityEngine;
using System.Collections;

public class RemoteMonsterAttackFx : FxWorkBase
{
    private bool isEnd;
    [HideInInspector]
    public Monster monster;
    [HideInInspector]
    public Actor hero;
    // 是否真实攻击
    [HideInInspector]
    public bool isRealAttack = false;

    protected override bool CheckEnd()
    {
        return isEnd;
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
    }

    public void OnMoveToEnd()
    {
        // 真实攻击的情况下
        if (monster != null && hero != null && isRealAttack)
        {
            monster.Attack(hero, false);
        }
        StartCoroutine(setAttack(1.0f));
    }

    IEnumerator setAttack(float second)
    {
        yield return new WaitForSeconds(second);
        isEnd = true;
    }
}
