/*
 * Prop skill that picks one random damaged monster and plays the random-kill effect on it.
 * GetHurtedMonsters filters the available list to living monsters below full HP rate;
 * CheckIsTrigger refuses with a tip when that filter is empty, and DoWork rebuilds the list to
 * choose from.
 */
using System.Collections.Generic;
using UnityEngine;

public class KillerByRandomSkill : PropSkillBase
{
    public KillerByRandomSkill()
    {
        isTargetAll = true;
    }

    protected List<Monster> GetHurtedMonsters()
    {
        List<Monster> monsterList = new List<Monster>();

        List<Monster> availableList = GameData.GetAvailableMonsterList();

        foreach (Monster monster in availableList) {
            if (monster.state != ActorState.eDied && monster.HpRate < 1.0f) {
                monsterList.Add(monster);
            }
        }

        return monsterList;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        if (this.GetHurtedMonsters().Count <= 0) {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        List<Monster> availableList = this.GetHurtedMonsters();

        // The integer Range excludes its maximum, so three candidates give index 0 to 2; DoWork
        // relies on CheckIsTrigger having found at least one, since an empty list leaves index 0
        // out of range.
        int index = Random.Range(0, availableList.Count);

        Monster monster = availableList[index];

        if (monster != null && monster.state != ActorState.eDied && monster.HpRate < 1.0f) {
            SkillFxManager.ShowKillByRandomFx(monster);
        }

        return true;
    }
}
