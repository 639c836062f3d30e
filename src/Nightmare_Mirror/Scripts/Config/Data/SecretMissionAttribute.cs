using System;

/// <summary>
/// 秘密任务,得分属性
/// </summary>
[Serializable]
public class SecretMissionAttribute : Clonable
{
    /// <summary>
    /// ID
    /// </summary>
    public int id;

    /// <summary>
    /// 用户的SecretId
    /// </summary>
    public int userSecretId;

    /// <summary>
    /// 任务类型
    /// </summary>
    public SecretMissionType type;

    /// <summary>
    /// 完成百分比
    /// </summary>
    public float completeRate;

    /// <summary>
    /// 名称
    /// </summary>
    public string name = "secret mission";

    /// <summary>
    /// 英文名称
    /// </summary>
    public string nameEn = "secret mission";

    /// <summary>
    /// 描述
    /// </summary>
    public string detail = "secret";

    /// <summary>
    /// 英文描述
    /// </summary>
    public string detailEn = "secret";

    /// <summary>
    /// No DB attributes. Name and detail fields start with fallback text, so they are never null
    /// unless null is assigned.
    /// </summary>
    public SecretMissionAttribute()
    {

    }
}
