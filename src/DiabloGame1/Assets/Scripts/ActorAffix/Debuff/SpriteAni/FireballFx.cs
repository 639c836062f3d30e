/*
 * Plays a fireball effect. When OnMoveToEnd is called, the target takes dmg fire magic damage up
 * to multi times, 0.3 seconds apart. CheckEnd returns isEnd, which stays false until that hit loop
 * is over.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 加速火球术特效
/// </summary>
public class FireballFx : FxWorkBase
{
    /// <summary>
    /// 伤害
    /// </summary>
    public int dmg = 0;

    /// <summary>
    /// 次数
    /// </summary>
    public int multi = 1;

    bool isEnd = false;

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
        StartCoroutine(DelayMethod());
    }

    IEnumerator DelayMethod() {
        // Example: multi 3 on a target that stays alive gives hits at 0, 0.3 and 0.6 seconds, and
        // isEnd is set at 0.9. If the target dies, the loop stops before the next hit.
        for (int i = 0; i < multi; i++) {
            if (target.IsAlive()) {
                target.AddDebuffState( ActorDebuffState.eForceBeHurted, true );
                target.BeForceMagicalAttacked( dmg, MagicType.eFire, false, true );

                yield return new WaitForSeconds(0.3f);
            } else {
                break;
            }
        }

        isEnd = true;
    }
}
