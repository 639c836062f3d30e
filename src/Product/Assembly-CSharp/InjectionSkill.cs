/// <summary>
/// Self-target prop skill that gives a living target a fixed 10 HP and 1 magic, ignoring attr, and
/// returns false otherwise.
/// </summary>
public class InjectionSkill : PropSkillBase
{
    public InjectionSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied) {
            target.RestoreHp(10);
            target.RestoreMagic(1);

            return true;
        }

        return false;
    }
}
