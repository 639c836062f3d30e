/// <summary>
/// 加成属性用于关卡开始时的加成 主要是金币和掉落
/// </summary>
public class BonusAttribute
{
    /// <summary>
    /// Plain data pair of an amount and its BonusType, with no logic.
    /// </summary>
    public int val;
    public BonusType type;

    public BonusAttribute() { }
}
