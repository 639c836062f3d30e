/*
 * Prop skill that freezes all available monsters: DoWork shows the screen ice effect at once and
 * starts a coroutine on the current hero, which after half a second applies the static
 * HeroFrostSkill to each living monster without the all-immune buff. Triggering is refused with a
 * tip when no monster is available.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IceCrystalSkill : PropSkillBase
{
    public IceCrystalSkill()
    {
        isTargetActive = false;
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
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

        SkillFxManager.ShowScreenIceFx();

        Hero hero = Hero.GetCurHero();

        // Because the coroutine runs on the hero's MonoBehaviour, the delayed step stops if the
        // hero's object is disabled or destroyed first.
        hero.StartCoroutine(this.YiedMethod());

        return true;
    }

    private IEnumerator YiedMethod()
    {
        yield return new WaitForSeconds(0.5f);

        // The list is read after the delay, so monsters that appear or die during it are judged at
        // this moment.
        List<Monster> availableList = GameData.GetAvailableMonsterList();

        for (int i = 0; i < availableList.Count; i++) {
            Monster monster = availableList[i];

            if (monster != null && monster.state != ActorState.eDied &&
                !monster.IsHasBuffState(ActorBuffState.eAllImmune)) {
                SkillBaseAttribute att = new SkillBaseAttribute();
                att.mpCost = 0;
                att.round = (int)attr.effectVal;

                // The one static root is reconfigured for each qualifying monster, with the same
                // round count taken from effectVal.
                root.isRoot = true;
                root.isSetReleaseState = false;

                root.SetSkillAttr(att);
                root.SetOwner(Hero.GetCurHero());
                root.SetTarget(monster);
            }
        }
    }

    protected static HeroFrostSkill root = new HeroFrostSkill();
}
