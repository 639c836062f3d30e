/// <summary>
/// Sets the static coin-punished flag on the game-over screen on Init and clears it on UnInit.
/// </summary>
public class GoblinDebuffAffix : AffixSkillBase
{
	public GoblinDebuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		GameOverUI.isCoinPunished = true;
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		GameOverUI.isCoinPunished = false;
	}
}
