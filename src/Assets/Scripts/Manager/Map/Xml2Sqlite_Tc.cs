// 调试 GUI 工具：导入宝藏类（TC）模板 XML
public class Xml2Sqlite_Tc
{
    public static void TcTempleteWork()
    {
        Xml2Sqlite.Import("tc_templete");
    }
}
