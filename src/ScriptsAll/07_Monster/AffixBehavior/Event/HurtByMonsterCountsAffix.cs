/// <summary>
/// 自爆词缀
/// </summary>
public class HurtByMonsterCountsAffix : DiedAffixBase
{
    public HurtByMonsterCountsAffix()
    {

    }
    public override bool AutoWork()
    {
        // Also stops when the target has no attackActor.
        if (!base.AutoWork() || target.attackActor == null)
        {
            return false;
        }
        Monster monster = (Monster)owner;
        // e.g. 2 available monsters give 3 - 1 = 2, so the damage is twice the owner's main-hand
        // final damage; 4 or more give 0 or less and no damage.
        int monsterCounts = 3 - (GameData.GetAvailableMonsterList().Count - 1);
        if (monsterCounts > 0)
        {
            UnityEngine.Debug.Log("cur monsters =>" + monsterCounts);
            int value = monster.GetFinalDmg(EquipSlot.eMainHand) * monsterCounts;
            GameData.SetHeroDieByMonster(monster.avatarComponent.atlas,
                    monster.avatarComponent.spriteName, monster);
            Hero.GetCurHero().BeForcePhysicalAttacked(value, false, false);
        }
        return true;
    }
}
