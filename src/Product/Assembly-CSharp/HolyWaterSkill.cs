/// <summary>
/// Self-target prop skill that, for a living target, sets up the shared static DebuffAntiSkill for
/// effectVal rounds with the current hero as owner, then clears curse, etch and weaken affixes and
/// shows the holy water effect.
/// </summary>
public class HolyWaterSkill : PropSkillBase
{
    public HolyWaterSkill()
    {
        isTargetSelf = true;

    }

    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied) {
            SkillBaseAttribute att = new SkillBaseAttribute();
            att.mpCost = 0;
            att.round = (int)attr.effectVal;

            root.isRoot = true;
            root.isSetReleaseState = false;

            root.SetSkillAttr(att);
            root.SetOwner(Hero.GetCurHero());
            root.SetTarget(target);

            // These cleanups are static calls that take no target, so they act regardless of who
            // was targeted.
            CurseAffix.Cleaner();
            EtchAffix.Cleaner();
            WeakenAffix.Cleaner();

            MPosionSkill.ForceUninit();

            SkillFxManager.ShowHolyWaterFx();

            return true;
        }

        return false;
    }

    protected static DebuffAntiSkill root = new DebuffAntiSkill();
}
