/*
 * Bomb trap that, when effective, shows the blast, frees its cell, removes itself after delay
 * seconds and costs the hero 2% of current Hp.
 */
using UnityEngine;

public class BombTrap : TrapBase
{

    public float delay;

    protected override void Start()
    {
        base.Start();
        if (!IsImmune() && TrapEffective)
        {
            StartCoroutine(HelpBehavior.GetInstance().ShowBombFx(0.1f, matrixPos, transform.localPosition));
            Destroy(gameObject, delay);
            RemoveOccupancy();
            GameData.usableGridList.Add(MatrixPos);
            // Example: Hp 120 gives floor(2.4) = 2; Hp 49 gives 0 before ClampMinimum2Int.
            int val = Mathf.FloorToInt(Hero.GetCurHero().Hp * 0.02f);
            CommonUtils.ClampMinimum2Int(ref val, 1);
            Hero.GetCurHero().LoseHp(val);
            Hero.GetCurHero().PushShowInfo(val.ToString(), Color.red);
        }
        else
        {
            SkillFxManager.ShowAnimalTrap(gameObject);
        }
    }

    /// <summary>
    /// Empty override, so a bomb trap shows no tooltip, unlike TrapBase.
    /// </summary>
    public override void OnRightClick()
    {
        
    }
}
