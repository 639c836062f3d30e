/*
 * Adds frame time before the base Update runs and reports done after lifeTime seconds. Its EndWork
 * destroys the object, and subclasses keep that by calling base.EndWork.
 */
using UnityEngine;

// 怪物受击特效：播放一段时间后销毁
public class MonsterBeAttackFxBase : FxWorkBase
{
    public float lifeTime = 1f;

    private float mTimeCount;

    protected override void Update()
    {
        mTimeCount += Time.deltaTime;
        base.Update();
    }

    protected override bool CheckEnd()
    {
        return mTimeCount >= lifeTime;
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
    }
}
