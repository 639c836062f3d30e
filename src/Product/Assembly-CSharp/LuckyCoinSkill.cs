/// <summary>
/// Self-target prop skill whose use plays the lucky coin rotation effect; its CheckIsTrigger adds
/// nothing to the base check.
/// </summary>
public class LuckyCoinSkill : PropSkillBase
{
    protected bool isShaking;

    protected float booldLimit = 0.1f;

    public LuckyCoinSkill()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        SkillFxManager.ShowLuckyCoinRotate();

        return true;
    }
}
