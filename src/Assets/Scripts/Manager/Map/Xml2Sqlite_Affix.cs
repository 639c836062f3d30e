// 调试 GUI 工具：导入前缀/后缀模板 XML
public class Xml2Sqlite_Affix
{
    /// <summary>
    /// Both methods only call Xml2Sqlite.Import with a fixed table name, and they drop its result.
    /// </summary>
    public static void PrefixTempleteWork()
    {
        Xml2Sqlite.Import("prefix_templete");
    }

    public static void SuffixTempleteWork()
    {
        Xml2Sqlite.Import("suffix_templete");
    }
}
