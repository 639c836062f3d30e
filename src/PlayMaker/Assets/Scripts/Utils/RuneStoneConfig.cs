using UnityEngine;

/// <summary>
/// 游戏发布配置: build type, language (kept in PlayerPrefs "LanguageType" so the choice outlives the run).
/// </summary>
public class RuneStoneConfig : Singleton<RuneStoneConfig>
{
    public static LanguageType DefaultLanguageType = LanguageType.eEn;

    public BuildType buildType = BuildType.eRelease;

    public bool isWithLocalizationTool = false;

    public LanguageType language
    {
        get { return (LanguageType)PlayerPrefs.GetInt("LanguageType", (int)DefaultLanguageType); }
        set { PlayerPrefs.SetInt("LanguageType", (int)value); }
    }
}
