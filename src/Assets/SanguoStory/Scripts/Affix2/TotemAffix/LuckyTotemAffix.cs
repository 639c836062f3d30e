/*
 * Each grid round, in the main scene only, rolls a random outcome for the monster bound to the
 * target grid. About a third of rolls kill the monster outright, another third destroy it while
 * dealing the owner's main-hand damage times affectVal to the hero, and the remaining rolls do
 * nothing.
 */
using UnityEngine;

public class LuckyTotemAffix : GridRoundAffixBase
{
    public LuckyTotemAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (targetGrid != null && targetGrid.bindObject != null && targetGrid.bindType == MaskGridBindType.eMonster && !isSuspend && GameData.curSceneType == SceneType.eMain)
        {
            Monster monster = targetGrid.bindObject.GetComponent<Monster>();

            // Rolls from 0 to 0.34 do nothing, rolls above 0.34 up to 0.67 kill the monster
            // without its death effect, and rolls above 0.67 explode it. Example: owner damage 20
            // with affectVal 0.5 deals 10 damage to the hero.
            float randomVal = UnityEngine.Random.Range(0f, 1f);
            if (randomVal > 0.34f && randomVal <= 0.67f)
            {
                monster.needDiedFx = false;
                monster.LoseAllHp();                
                SkillFxManager.ShowMonsterBeQuikKillFx( monster.transform.localPosition );
            }
            else if (randomVal > 0.67f && randomVal <= 1f)
            {
                Actor hero = Hero.GetCurHero();
                if (hero != null)
                {
                    int dmg = ( int )( owner.GetFinalDmg( EquipSlot.eMainHand ) * affectVal );
                    hero.LoseHp( dmg );
                    hero.PushShowInfo( dmg.ToString(), Color.red );
                }
                monster.ChangeState( ActorState.eDied );
                // A monster killed this way by the explosion drops no soul.
                monster.IsDropSoul = false;
                SkillFxManager.ShowNormalMonsterBomb( monster.transform.localPosition );
            }            
        }
        Debug.Log("LuckyTotemAffix trigger!");
        return true;
    }
}
