/// <summary>
/// 属性获取方式
/// </summary>
public enum AttrOperateAction
{
    /// <summary>
    /// 基础值
    /// </summary>
    eGetBase,

    /// <summary>
    /// 加成值
    /// </summary>
    eGetEnhance,

    /// <summary>
    /// 全部
    /// </summary>
    eGetAll,
}
