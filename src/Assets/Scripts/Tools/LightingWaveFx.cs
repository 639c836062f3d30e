using UnityEngine;

// 闪电波：从 StartPos 到 EndPos 的光波，播完销毁
public class LightingWaveFx : FxWorkBase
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
