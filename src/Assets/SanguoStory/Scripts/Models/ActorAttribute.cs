/*
 * Derives full health and mana from base values and percentage rates, rounding up and capping them
 * at 999 and 25. For example, hp 100 with hpRate 0.25 gives 125.
 */
using UnityEngine;
using System;

[Serializable]
public class ActorAttribute : BaseAttribute
{
    public int damage;
    public bool isCritical;

    public int GetFullHp()
    {
        int fullHp = ( int )Mathf.CeilToInt( hp * ( 1.0f + extAttr.hpRate ) );
        CommonUtils.ClampMaximum2Int( ref fullHp, 999 );
        return fullHp;
    }

    public int GetFullMp()
    {
        int fullMp = ( int )Mathf.CeilToInt( magic * ( 1.0f + extAttr.mpRate ) );
        CommonUtils.ClampMaximum2Int( ref fullMp, 25 );
        return fullMp;
    }
}
