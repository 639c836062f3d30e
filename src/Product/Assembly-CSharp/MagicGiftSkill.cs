/*
 * Prop skill that, among living non-boss available monsters, plays the crystal eye effect only on
 * those whose IsDropMagic is true.
 */
using System.Collections.Generic;

public class MagicGiftSkill : PropSkillBase
{
    public MagicGiftSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        // Refuses with a localized tip when no monster is available.
        if (GameData.GetAvailableMonsterList().Count <= 0) {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        List<Monster> availableList = GameData.GetAvailableMonsterList();

        for (int i = 0; i < availableList.Count; i++) {
            Monster monster = availableList[i];

            if ((monster != null) && (monster.state != ActorState.eDied) && (monster.monsterLvlType != MonsterLevelType.eBoss)) {
                if (monster.IsDropMagic) {
                    SkillFxManager.ShowCrystalEyeFx(monster);
                }
            }
        }

        // Returns true even when no monster drops magic.
        return true;
    }
}
