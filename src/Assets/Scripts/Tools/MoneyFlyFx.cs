// 金币飞到金币栏后入账
public class MoneyFlyFx : PositionFxBase
{
    public int coinNum;

    public bool isPlusBonus = true;

    protected override void EndWork()
    {
        base.EndWork();
        Hero hero = Hero.GetCurHero();
        if (hero != null)
        {
            // Coins are credited on arrival; isPlusBonus, true by default, is passed through to
            // PickUpCoin.
            hero.PickUpCoin(coinNum, isPlusBonus);
        }
        NGUITools.Destroy(gameObject);
    }
}
