/*
 * When the animation ends, the target monster's damage and current HP are halved, rounding the
 * amount removed down, and its blood drop rate rises by 0.3. Example: damage 7 gives dmgExtra -3;
 * HP 9 loses 4. The target must be a Monster or the cast throws.
 */
using UnityEngine;

public class ButcherCutdownFx : SpriteAniWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();

        Monster monster = (Monster)target;
        
        int dmg = monster.GetDamgeVal();
        dmg = Mathf.FloorToInt(dmg / 2f);
        if (dmg > 0)
        {
            BaseAttribute bAttr = new BaseAttribute();
            bAttr.extAttr.dmgExtra = -1 * dmg;
            target.AttrMaxEnhance(bAttr);
        }

        int hp = monster.Hp;
        hp = Mathf.FloorToInt(hp / 2f);
        if (hp > 0)
        {
            monster.LoseHp(hp);
        }

        monster.bloodDropRate += 0.3f;

        NGUITools.Destroy(gameObject);
    }
}
