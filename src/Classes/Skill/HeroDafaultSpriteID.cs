/// <summary>
/// 英雄默认死亡图标 (the int value is stored as the id of the trap that killed the hero)
/// </summary>
public enum HeroDafaultSpriteID
{
    ePoison = (int)TrapType.eVenomTrap,
}
