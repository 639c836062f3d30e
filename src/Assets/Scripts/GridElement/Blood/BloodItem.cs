/*
 * A blood bottle on the grid. Clicking it removes the bottle and frees its cell. A health orb
 * flies to the hero, or to a monster returned by FindHpRestoreLockMonster. The static restoreBase
 * and restoreRate, shared by all bottles, set how much GetVal restores until Reset.
 */
using UnityEngine;

public class BloodItem : GridBase 
{
    public UISprite sprite;
    protected static int restoreBase = 1;
    protected static float restoreRate = 0;

    public static string GetBloodObjName(int row,int col)
    {
        // Example: row 3, column 5 gives "blood_35".
        return "blood_" +row.ToString()+col.ToString();
    }

    protected override void Start()
    {
        SkillFxManager.ShowBloodBottleFx(transform.localPosition);

        UpdateGrids();
    }

    public override void OnLeftClick()
    {
        Hero tempHero = Hero.GetCurHero();
        if (tempHero != null)
        {
            RemoveOccupancy();
            gameObject.SetActive(false);
            // When a monster is returned, the health orb flies to it instead of to the hero.
            Monster lockMonster = GameData.FindHpRestoreLockMonster();
            if (lockMonster == null)
            {
                SkillFxManager.HpFly(transform.localPosition, new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0), true);
            }
            else
            {
                SkillFxManager.HpFly(transform.localPosition, lockMonster.transform.localPosition, false);
            }
            // The cell goes back into the usable list once the bottle is gone.
            GameData.usableGridList.Add(matrixPos);
        }
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_blood"), Localization.Get("bt_blood_detail"), sprite.atlas, sprite.spriteName, null, null, false);
    }

    public static int GetVal(bool isPlus = true) {
		int num1 = restoreBase;
        int num2 = 0;

		// Example: restoreBase 1 and restoreRate 0.5 give ceil(1.5) = 2; with isPlus false the
		// bonus rate is skipped and 1 is used.
		if (isPlus)  num1 = Mathf.CeilToInt(restoreBase * (float)(1 + restoreRate));
        // Five percent of calls add GameData.extraHp as well, or 0 when isBanCarryover is set.
        if (CommonUtils.CheckRate(0.05f))
        {
            num2 = GameData.isBanCarryover ? 0 : GameData.extraHp;
        }
        return num1 + num2;
    }

    public static void SetBaseVal(int val) {
        // Adds to the base rather than replacing it, so repeated calls stack until Reset.
        restoreBase += val;
    }

    public static void SetRateVal(float val)
    {
        restoreRate += val;
    }
	
    public static void Reset() {
        restoreBase = 1;
        restoreRate = 0f;
    }
}
