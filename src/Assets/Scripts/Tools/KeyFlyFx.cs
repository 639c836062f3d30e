// 钥匙飞到钥匙栏后入账
public class KeyFlyFx : PositionFxBase
{
    public int keyNum = 1;

    protected override void EndWork()
    {
        base.EndWork();
        // Keys are credited only on arrival; keyNum defaults to one.
        GameData.userKeys += keyNum;
        NGUITools.Destroy(gameObject);
    }
}
