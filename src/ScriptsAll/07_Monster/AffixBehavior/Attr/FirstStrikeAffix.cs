/// <summary>
/// 先攻型词缀
/// </summary>
public class FirstStrikeAffix : AttributeAffixBase
{
    /// <summary>
    /// 构造
    /// </summary>
    public FirstStrikeAffix()
    {

    }
    /// <summary>
    /// 特效设置
    /// </summary>
    /// <param name="val"></param>
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            // Only sets the turn order to first; val is unused.
            target.actionSeq = ActionSquence.eFirst;
            UnityEngine.Debug.Log("FirstStrikeAffix trigger!");
        }
    }
}
