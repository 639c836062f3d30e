// 增益图标信息：来自 buff_templete（GameData.buffAttrInfos）与当前增益计数
public class BuffIcon
{
    /// <summary>
    /// Looks up the template by type; a type with no template yields an empty sprite name.
    /// </summary>
    public static string GetBuffSpriteNameByType(ActorBuffState type)
    {
        BuffInfoAttribute info = BuffInfoAttribute.GetInfoByType(type);
        return info == null ? string.Empty : info.spriteName;
    }

    public static int GetBuffCount(ActorBuffState type)
    {
        // TryGetValue leaves count at 0 when the type has no entry, so an absent buff reads as 0.
        int count;
        BuffManagerBase.GetInstance().buffCountMap.TryGetValue(type, out count);
        return count;
    }

    /// <summary>
    /// Like the sprite lookup, this returns an empty string when no template exists.
    /// </summary>
    public static string GetBuffName(ActorBuffState type)
    {
        BuffInfoAttribute info = BuffInfoAttribute.GetInfoByType(type);
        return info == null ? string.Empty : info.name;
    }

    public static string GetBuffDetail(ActorBuffState type)
    {
        BuffInfoAttribute info = BuffInfoAttribute.GetInfoByType(type);
        return info == null ? string.Empty : info.detail;
    }
}
