/// <summary>
/// 语言类型
/// </summary>
public enum LanguageType
{
    /// <summary>
    /// eEn is 0, so English is the default; eRus is 7.
    /// </summary>
    eEn,

    eChs,

    eJap,

    eGer,

    eFr,

    eSpa,

    ePor,

    eRus,
}
