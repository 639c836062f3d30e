/*
 * After the owner attacks, heals it by the damage it really dealt times affectVal, rounded up,
 * through RestoreHpByClamp. For example, 7 damage at 0.5 restores 4.
 */
using UnityEngine; 

public class SuckBloodAffix : CombatAttackAffixBase
{
    public SuckBloodAffix()
    {
    }

    public override bool AutoWork()
    {

        if (!base.AutoWork())
        {
            return false;
        }

        int suckHp = Mathf.CeilToInt( owner.RealDmg * affectVal );
        if (suckHp > 0)
        {
            owner.RestoreHpByClamp( suckHp, false );
        }  
        Debug.Log( owner.actorName + " Suckblood hp " + suckHp.ToString() );

        return true;
    }
}
