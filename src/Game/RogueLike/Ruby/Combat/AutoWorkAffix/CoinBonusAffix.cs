/// <summary>
/// Adds the applied value to the game-over coin bonus and, when isShowBuff is set, shows the
/// coin-up buff. UnInit clears that buff before the base teardown.
/// </summary>
public class CoinBonusAffix : AttributeAffixBase
{
	public CoinBonusAffix()
	{
	}

	protected override void SetEffect(float val)
	{
		if (this.target != null)
		{
			GameOverUI.coinBonus += val;
			UnityEngine.Debug.Log("CoinBonusAffix trigger!");
			if (this.isShowBuff)
			{
				BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCoinUp, 1);
			}
		}
	}

	protected override void UnInit()
	{
		if (this.isShowBuff)
		{
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCoinUp, 0);
		}
		base.UnInit();
	}
}
