/*
 * Reports the effect as ended once its sprite animation stops playing, or when forceDestroy is set
 * and forceDestroyDelay seconds of frame time have added up.
 */
using UnityEngine;

public class SpriteAniWorkBase : FxWorkBase
{
    public UISpriteAnimation ani;

    public bool forceDestroy;

    private bool mIsEnd;

    public float forceDestroyDelay = 3f;

    private float mDelayCount;

    public SpriteAniWorkBase()
    {
        this.forceDestroy = false;
    }

    protected override bool CheckEnd()
    {
        return this.mIsEnd;
    }

    protected override void Start()
    {
        base.Start();
        if (this.ani == null)
        {
            this.ani = base.GetComponent<UISpriteAnimation>();
        }
    }

    protected override void Update()
    {
        base.Update();
        if (this.forceDestroy)
        {
            this.mDelayCount += Time.deltaTime;
        }
        // Once mIsEnd is set, nothing here clears it. With the default delay of 3, a forced end
        // comes after about 3 seconds even if the animation is still playing.
        if (!this.ani.isPlaying || this.forceDestroy && this.mDelayCount >= this.forceDestroyDelay)
        {
            this.mIsEnd = true;
        }
    }
}
