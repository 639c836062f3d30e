// 减益图标信息：来自 debuff_templete（GameData.debuffAttrInfos）与当前减益计数
public class DebuffIcon
{
    /// <summary>
    /// Looks up the debuff template by type; an unknown type yields an empty sprite name.
    /// </summary>
    public static string GetDebuffSpriteNameByType(ActorDebuffState type)
    {
        DebuffInfoAttribute info = DebuffInfoAttribute.GetInfoByType(type);
        return info == null ? string.Empty : info.spriteName;
    }

    public static int GetDebuffCount(ActorDebuffState type)
    {
        // TryGetValue leaves count at 0 when the type has no entry, so an absent debuff reads as
        // 0.
        int count;
        BuffManagerBase.GetInstance().deBuffCountMap.TryGetValue(type, out count);
        return count;
    }

    public static string GetDebuffName(ActorDebuffState type)
    {
        DebuffInfoAttribute info = DebuffInfoAttribute.GetInfoByType(type);
        return info == null ? string.Empty : info.name;
    }

    /// <summary>
    /// Like the other lookups, this returns an empty string when no template exists for the type.
    /// </summary>
    public static string GetDeBuffDetail(ActorDebuffState type)
    {
        DebuffInfoAttribute info = DebuffInfoAttribute.GetInfoByType(type);
        return info == null ? string.Empty : info.detail;
    }
}
