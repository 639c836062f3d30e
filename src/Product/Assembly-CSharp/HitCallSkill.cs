/// <summary>
/// Self-target prop skill that gives the owner the hit-call buff and registers it with the buff
/// manager at value 1.
/// </summary>
public class HitCallSkill : PropSkillBase
{
    public HitCallSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        owner.AddBuffState(ActorBuffState.eHitCall);

        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eHitCall, 1);

        return true;
    }
}
