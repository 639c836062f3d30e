/*
 * Prop skill that strips skills and affixes from every living non-boss monster in the available
 * list not yet marked with the all-affix-lose debuff, then runs GameData.EventWork once.
 */
using System.Collections.Generic;

public class LoseAllAffixSkill : PropSkillBase
{
    public LoseAllAffixSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // Boss battles are refused without a tip; only an empty available list sets one.
        if (!base.CheckIsTrigger(ref tips) || GameData.isBossBattle) {
            return false;
        }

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

            // Elites are included here, unlike the single-target LoseAffixSkill.
            if (monster != null && monster.state != ActorState.eDied &&
                monster.monsterLvlType != MonsterLevelType.eBoss &&
                !monster.IsHasDebuffState(ActorDebuffState.eAllAffixLose)) {
                monster.RemoveAllSkills();

                monster.RemoveAllAffix();

                monster.AddDebuffState(ActorDebuffState.eAllAffixLose, true);
            }
        }

        GameData.EventWork();

        return true;
    }
}
