/// <summary>
/// 通用常量
/// </summary>
public static class CommonMacro
{
    /// <summary>
    /// Each constant's value is exactly the number its name ends with.
    /// </summary>
    public const int INT_FLAG_0 = 0;

    public const int INT_FLAG_1 = 1;

    public const int INT_FLAG_2 = 2;

    public const int INT_60 = 60;
}
