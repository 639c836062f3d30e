using PixelCrushers.DialogueSystem;

/// <summary>
/// 本地化工具 (only with RuneStoneConfig.isWithLocalizationTool): the shipped tables are already split per language.
/// </summary>
public static class LocalizationTool
{
    /// <summary>
    /// 拆分总表: the language table ships already split by column, so there is nothing to split.
    /// </summary>
    public static void SplitWork()
    {
    }

    public static void LoadWork()
    {
        GameData.InitLocalizationMap();
    }

    /// <summary>
    /// 对话本地化: conversations carry their own language fields, chosen by the dialogue language setting.
    /// </summary>
    public static void LoadEventWork(DialogueDatabase database)
    {
    }
}
