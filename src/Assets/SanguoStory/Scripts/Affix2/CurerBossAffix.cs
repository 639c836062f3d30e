/*
 * Each round that passes the base check while the affix is not suspended, heals the boss monster
 * by affectVal. The boss is found once in SetOwner, and nothing happens when there is no boss.
 */
using UnityEngine; 

public class CurerBossAffix : RoundAffixBase
{
    protected Monster boss;

    public CurerBossAffix() : base()
    {

    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        boss = GameData.GetBossMonster();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isSuspend)
        {
            Cure();
        }
        return true;
    }

    protected void Cure()
    {
        if (boss != null)
        {
            boss.RestoreHp(affectVal);
        }
    }
}
