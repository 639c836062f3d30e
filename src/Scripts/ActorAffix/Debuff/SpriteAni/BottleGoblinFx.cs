/*
 * When the animation ends with a target set, the sprite is hidden and the target takes dmg forced
 * physical damage up to multi times, 0.3 seconds apart. The hits stop early if the target dies,
 * and the object is destroyed afterwards.
 */
using UnityEngine;
using System.Collections;

public class BottleGoblinFx : SpriteAniWorkBase
{
    /// <summary>
    /// 伤害
    /// </summary>
    public int dmg = 0;

    /// <summary>
    /// 次数
    /// </summary>
    public int multi = 1;

	protected override void EndWork ()
	{
		base.EndWork ();
		
        if (target != null)
        {
            // The sprite is only hidden rather than the object destroyed, so the coroutine started
            // on this object can keep running.
            ani.GetSprite().enabled = false;
            StartCoroutine(DelayMethod());
        }
	}

	IEnumerator DelayMethod() {
		for (int i = 0; i < multi; i++) {
			if (target.IsAlive()) {
				target.AddDebuffState( ActorDebuffState.eForceBeHurted, true );
				target.BeForcePhysicalAttacked( dmg, false, true );

				yield return new WaitForSeconds(0.3f);
			} else {
				break;
			}
		}
		
		NGUITools.Destroy( gameObject );
	}
}
