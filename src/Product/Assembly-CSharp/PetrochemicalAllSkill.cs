/*
 * Prop skill that petrifies every eligible available monster outside boss battles: each living
 * non-boss monster without a key, the all-immune buff or the petrochemical debuff gets that
 * debuff, has its grids refreshed, is reported to RandomTask and has its domain effect turned off.
 */
using System.Collections.Generic;

public class PetrochemicalAllSkill : PropSkillBase
{
    public PetrochemicalAllSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // Boss battles are refused without a tip; only an empty list sets one.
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

            // Skipping monsters that are already petrified keeps them from being reported to
            // RandomTask a second time.
            if (monster != null && monster.state != ActorState.eDied &&
                monster.monsterLvlType != MonsterLevelType.eBoss &&
                !monster.isHasKey && !monster.IsHasBuffState(ActorBuffState.eAllImmune) &&
                !monster.IsHasDebuffState(ActorDebuffState.ePetrochemical)) {
                monster.AddDebuffState(ActorDebuffState.ePetrochemical, true);

                GridWork.UpdateGrids((int)monster.matrixPos.x,
                    (int)monster.matrixPos.y, true, false, false);

                RandomTask.SendMonsterPetrochemical(monster);

                monster.SetDomainEffect(false);
            }
        }

        return true;
    }
}
