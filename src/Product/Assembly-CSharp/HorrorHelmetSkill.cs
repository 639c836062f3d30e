/*
 * Prop skill that plays the helmet effect on every living non-boss monster in the available list,
 * and refuses to trigger with a localized tip when that list is empty.
 */
using System.Collections.Generic;

public class HorrorHelmetSkill : PropSkillBase
{
    public HorrorHelmetSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        // Runs only after the base check passes, so this tip is set only when the base check
        // succeeded.
        if (GameData.GetAvailableMonsterList().Count <= 0) {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        List<Monster> monsterList = GameData.GetAvailableMonsterList();

        for (int i = 0; i < monsterList.Count; i++) {
            Monster monster = monsterList[i];

            // Elites are not excluded; only null, dead and boss entries are skipped.
            if (monster != null && monster.state != ActorState.eDied &&
                monster.monsterLvlType != MonsterLevelType.eBoss) {
                SkillFxManager.ShowHelmetFx(monster);
            }
        }

        return true;
    }
}
