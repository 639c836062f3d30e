/// <summary>
/// 技能释放状态
/// </summary>
public enum SkillReleaseState
{
    eIdle,

    eRelease,

    eWaitForSetTarget,
}
