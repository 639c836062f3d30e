/// <summary>
/// 死亡词缀三合一
/// </summary>
public class HurtBySkullCountsAffix : DiedAffixBase
{
    public HurtBySkullCountsAffix()
    {

    }
    public override bool AutoWork()
    {
        if (!base.AutoWork() || target.attackActor == null)
        {
            return false;
        }
        Monster monster = (Monster)owner;
        // e.g. a main-hand final damage of 10 with 2 skulls deals 10 * 3 = 30; with no skulls the
        // multiplier is 1.
        int curMSCounts = monster.GetFinalDmg(EquipSlot.eMainHand) * (GameData.GetSkullCount() + 1);
        // The death source is recorded before the forced attack on the hero.
        GameData.SetHeroDieByMonster(monster.avatarComponent.atlas,
                        monster.avatarComponent.spriteName, monster);
        Hero.GetCurHero().BeForcePhysicalAttacked(curMSCounts, false, false);
        return true;
    }
}
