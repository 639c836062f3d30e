using UnityEngine;

/// <summary>
/// 版本信息
/// </summary>
public class DevelopmentInfo : Singleton2Mono<DevelopmentInfo>
{
    /// <summary>
    /// 是否在版本变化时更新数据库文件
    /// </summary>
    public static bool isUpdateDB = false;

    public string version = "1.0.0";

    public string displayVer = "1.0.0";
}
