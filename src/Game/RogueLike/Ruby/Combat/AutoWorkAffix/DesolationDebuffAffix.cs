/// <summary>
/// Init raises the static skill cost buff by 1 and removes all props. UnInit only lowers the cost
/// buff again.
/// </summary>
public class DesolationDebuffAffix : AffixSkillBase
{
	public DesolationDebuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		Hero.skillCostBuff += 1;
		PropUIManager.LoseAllProp();
		return true;
	}

	protected override void UnInit()
	{
		Hero.skillCostBuff += -1;
	}
}
