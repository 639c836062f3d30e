// 催眠：目标进入睡眠，持续 attr.round 回合，被攻击即醒来
public class SleepSkill : MultiTargetsSkillBase
{
    public SleepSkill()
    {
        buffType = BuffType.eDebuff;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        // The hit flag is cleared before sleep begins, so a hit taken earlier does not end the
        // sleep at once.
        target.isBeHited = false;
        target.AddDebuffState(ActorDebuffState.eSleep, true);
        isUsed = true;
        return true;
    }

    public override bool CheckWork()
    {
        // After Init has run, a new hit makes CheckWork return false straight away, whatever
        // rounds remain, before the base round check is reached.
        if (isUsed && target.isBeHited)
        {
            return false;
        }
        return base.CheckWork();
    }

    public override void EndWork()
    {
        base.EndWork();
        target.RemoveDebuffState(ActorDebuffState.eSleep);
    }
}
