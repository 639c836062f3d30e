/*
 * Destroys its object as soon as the attached sprite animation stops playing. When forceDestroy is
 * set, it also destroys the object once forceDestroyDelay seconds have passed, whichever comes
 * first.
 */
using UnityEngine;

[RequireComponent(typeof(UISpriteAnimation))]
public class SpriteAnimationAutoDestroy : MonoBehaviour
{
    public bool forceDestroy;

    public float forceDestroyDelay = 3f;

    private float mDelayCount;

    private UISpriteAnimation ani;

    private void Start()
    {
        ani = GetComponent<UISpriteAnimation>();
    }

    private void Update()
    {
        if (forceDestroy)
        {
            // The timer runs only while forceDestroy is on.
            mDelayCount += Time.deltaTime;
        }

        if (!ani.isPlaying || forceDestroy && mDelayCount >= forceDestroyDelay)
        {
            NGUITools.Destroy(gameObject);
        }
    }
}
