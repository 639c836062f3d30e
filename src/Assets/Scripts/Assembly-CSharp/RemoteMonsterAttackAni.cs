/*
 * Shows a ranged monster attack: it plays startClip on Start, runs beginSpriteAni once Begin is
 * called, and on OnMoveToEnd makes the monster attack hero when isRealAttack is set. It also plays
 * endClip at that point. Magic attacks switch to endSpriteAni and destroy the object 0.4 seconds
 * later, while other modes destroy it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RemoteMonsterAttackAni : MonoBehaviour
{
  public AudioClip startClip;
  public AudioClip endClip;
  [HideInInspector]
  public float beiginAniTime;
  public UISpriteAnimation beginSpriteAni;
  public UISpriteAnimation endSpriteAni;

  [HideInInspector]
  public Monster monster;
  [HideInInspector]
  public Actor hero;
  // 是否真实攻击
  [HideInInspector]
  public bool isRealAttack = false;

  private void Start()
  {
    if (startClip != null)
    {
      Singleton2Mono<AudioManager>.GetInstance().PlaySoundFx(startClip, 1.0f, false);
    }
  }

  public void Begin()
  {
    if (beginSpriteAni != null)
    {
      // The frame rate is 12 divided by beiginAniTime, truncated to an int, so 0.5s gives 24 fps
      // and any time above 12 gives 0 fps.
      beginSpriteAni.framesPerSecond = (int)(12 / beiginAniTime);
      beginSpriteAni.enabled = true;
    }
  }

  #region  UI

  public void OnMoveToEnd()
  {
    // 真实攻击的情况下
    if (monster != null && hero != null && isRealAttack)
    {
      monster.Attack(hero, false);
    }

    if (endClip != null)
    {
      Singleton2Mono<AudioManager>.GetInstance().PlaySoundFx(endClip, 1.0f, false);
    }
    
    if (monster.attackMode == AttackMode.eMagicAttack)
    {
        if (beginSpriteAni != null)
        {
            beginSpriteAni.enabled = false;
        }

        if (endSpriteAni != null)
        {
            endSpriteAni.enabled = true;
        }
        StartCoroutine(setAttack(0.4f));
    }
    else
    {
        NGUITools.Destroy(gameObject);
    }
  }

  IEnumerator setAttack(float second)
  {
      yield return new WaitForSeconds(second);
      NGUITools.Destroy(gameObject);
  }

  #endregion
}
