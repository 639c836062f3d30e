/// <summary>
/// 秘密任务类型 (only its dead table class uses it)
/// </summary>
public enum SecretMissionType
{
    eUnknow,
}
