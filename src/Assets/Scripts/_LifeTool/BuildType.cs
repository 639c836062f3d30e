/// <summary>
/// 发布版本类型
/// </summary>
public enum BuildType
{
    /// <summary>
    /// eDevelopment is 0, the default when no build type is assigned.
    /// </summary>
    eDevelopment,

    eIndiecade,

    eTesting,

    eSonkwo,

    ePlayer,

    eGameConnection,

    eRelease,

    eIGF,
}
