/// <summary>
/// Keeps the per-grid coin flights of its base. It also lowers the hero's all-damage buff by 3 and
/// raises the coin bonus by bonusBase (0.2); UnInit reverses both.
/// </summary>
public class GoblinBuffAffix : GridRoundCoinAffix
{
	public GoblinBuffAffix()
	{
	}

	protected override bool Init()
	{
		Hero.GetCurHero().dmgAllBuff -= 3;
		GameOverUI.coinBonus += this.bonusBase;
		return base.Init();
	}

	protected override void UnInit()
	{
		base.UnInit();
		Hero.GetCurHero().dmgAllBuff += 3;
		GameOverUI.coinBonus -= this.bonusBase;
	}

	protected float bonusBase = 0.2f;
}
