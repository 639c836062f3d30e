/// <summary>
/// 方块破碎特效
/// </summary>
public class CrushGridFx : FxWorkBase
{
    /// <summary>
    /// Finished once the particle system on this object has stopped emitting and has no live
    /// particles left.
    /// </summary>
    protected override bool CheckEnd()
    {
        return !GetComponent<UnityEngine.ParticleSystem>().IsAlive();
    }

    protected override void EndWork()
    {
        base.EndWork();
    }
}
