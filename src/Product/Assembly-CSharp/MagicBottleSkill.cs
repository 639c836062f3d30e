/// <summary>
/// Self-target prop skill that restores the owner's magic by effectVal, truncated to an integer.
/// </summary>
public class MagicBottleSkill : PropSkillBase
{
    public MagicBottleSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        owner.RestoreMagic((int)attr.effectVal);

        return true;
    }
}
