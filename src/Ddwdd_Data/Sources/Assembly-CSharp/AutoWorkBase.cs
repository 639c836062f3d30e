/// <summary>
/// 自动运行基类 (技能/怪物技能/词缀): subclasses go on only when the base call answers true.
/// </summary>
public class AutoWorkBase
{
    protected virtual bool Init()
    {
        return true;
    }

    protected virtual void UnInit()
    {
    }

    /// <summary>
    /// 每回合调用
    /// </summary>
    public virtual bool AutoWork()
    {
        return true;
    }
}
