/*
 * 怪物体型大小类型
*/
public enum MonsterSizeType
{
    /// <summary>
    /// 小
    /// </summary>
    eNormal = 0,
    /// <summary>
    /// 中
    /// </summary>
    eMedium,
    /// <summary>
    /// 大
    /// </summary>
    eLarge,
    /// <summary>
    /// eSmall aliases eNormal, 0, so small and normal size are the same value.
    /// </summary>
    eSmall = eNormal,
}
