/*
 * Grants the hero temporary armor equal to the number of opened grids and takes back whatever
 * bonus remains when the skill ends. Init records both counts and applies the bonus at once
 * through DoWork; EndWork removes only armor above the recorded starting value.
 */
using UnityEngine;

public class HeroArmorSkill : SkillBase
{
    protected int armorExtra;
    protected int preArmor;

    public HeroArmorSkill()
    {
        isTargetSelf = true;
        isTargetActive = true;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        armorExtra = GameData.openedGridList.Count;
        preArmor = Hero.GetCurHero().CurArmor;
        DoWork();
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            SetEffect();

            isUsed = true;
        }

        return true;
    }

    public override void EndWork()
    {
        // E.g. preArmor 3 and 5 opened grids give 8; if hits drop it to 6, 3 is removed to return
        // to 3, and at 3 or below nothing is removed.
        int deltaArmor = Hero.GetCurHero().CurArmor - preArmor;
        if (deltaArmor > 0)
        {
            Hero.GetCurHero().LoseArmor(deltaArmor);
        }
        armorExtra = 0;
        preArmor = 0;
    }

    public void SetEffect()
    {
        Hero.GetCurHero().ForceRestoreArmor(armorExtra);
    }
}
