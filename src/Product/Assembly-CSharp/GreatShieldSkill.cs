/// <summary>
/// Self-target prop skill that configures one static BlockAllSkill, shared by all instances, to
/// last effectVal rounds with no MP cost, then shows the shield effect.
/// </summary>
public class GreatShieldSkill : PropSkillBase
{
    public GreatShieldSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        SkillBaseAttribute att = new SkillBaseAttribute();
        att.mpCost = 0;
        // The cast truncates, so an effectVal of 2.9 gives 2 rounds.
        att.round = (int)attr.effectVal;

        root.isRoot = true;
        root.isSetReleaseState = false;

        root.SetSkillAttr(att);
        root.SetOwner(owner);
        root.SetTarget(target);

        SkillFxManager.ShowShieldFx();

        return true;
    }

    protected static BlockAllSkill root = new BlockAllSkill();
}
