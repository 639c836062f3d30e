/*
 * A coroutine hops the effect from monster to monster every hopTime seconds. When the coroutine
 * finishes, CheckEnd reports done, and EndWork then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 力量法杖：攻击从第一个怪物依次弹射到后面的怪物
public class ForceStaffFx : FxWorkBase
{
    public float hopTime = 0.2f;

    private bool isEnd;

    public void StartAnimation(List<Monster> list, List<int> dmgList)
    {
        StartCoroutine(Eject(list, dmgList));
    }

    IEnumerator Eject(List<Monster> list, List<int> dmgList)
    {
        // list[0] is skipped, and dmgList[i-1] is the damage for list[i], so three monsters need
        // two values. Null or dead entries still cost a hop.
        for (int i = 1; i < list.Count && i - 1 < dmgList.Count; i++)
        {
            yield return new WaitForSeconds(hopTime);
            Monster monster = list[i];
            if (monster != null && monster.state != ActorState.eDied)
            {
                transform.localPosition = monster.transform.localPosition;
                monster.BePhysicalAttacked(dmgList[i - 1], false, true);
            }
        }
        isEnd = true;
    }

    protected override bool CheckEnd()
    {
        return isEnd;
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
    }
}
