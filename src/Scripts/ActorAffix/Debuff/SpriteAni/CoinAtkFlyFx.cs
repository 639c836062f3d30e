/// <summary>
/// When the flying coin finishes, Target takes dmg forced physical damage unless it is null or
/// already in the died state.
/// </summary>
public class CoinAtkFlyFx : PositionFxBase
{
    /// <summary>
    /// 伤害
    /// </summary>
    public int dmg = 0;

    protected override void EndWork()
    {
        base.EndWork();
        if (Target != null && Target.state != ActorState.eDied)
        {
            Target.AddDebuffState(ActorDebuffState.eForceBeHurted, true);
            Target.BeForcePhysicalAttacked(dmg, false, true);
        }
    }
}
