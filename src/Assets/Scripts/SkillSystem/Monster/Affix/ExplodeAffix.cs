/*
 * A monster time bomb. Its countdown ticks each round that it is awake, active and unsuspended; at
 * zero it damages the hero, dies without dropping a soul and shows an explosion effect. A ticking
 * sound is shared by all bombs through a static AudioSource and a count of active bombs. The sound
 * starts when a bomb is set or resumed and stops when the count runs out.
 */
using UnityEngine;

public class ExplodeAffix : RoundAffixBase
{
    private static AudioSource audio;
    public static int explodeCount = 0;

    /// <summary>
    /// Set from affectVal in SetOwner. For example, affectVal 2 gives 3; the first round only arms
    /// the affix, so the bomb goes off on the fourth round.
    /// </summary>
    protected int countDown = 3;
    public ExplodeAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        Monster monster = owner as Monster;
        if (!monster.IsHasDebuffState(ActorDebuffState.eSleep)
            && !monster.IsHasDebuffState(ActorDebuffState.ePetrochemical)
            && !monster.IsHasBehaviorState(ActorBehaviorState.eInActive)
            && !isSuspend
            && isUsed)
        {
            countDown--;
            Debug.Log("count down");
        }
        if (!isUsed)
        {
            isUsed = true;
        }
        if (countDown <= 0)
        {
            Actor hero = Hero.GetCurHero();
            if (hero != null)
            {
                // affectVal also scales the blast; for example, final main hand damage 10 with
                // affectVal 2 deals 20, truncated to an int.
                int realDmg = (int)(owner.GetFinalDmg(EquipSlot.eMainHand) * affectVal);
                GameData.SetHeroDieByMonster(monster.avatarComponent.atlas, monster.avatarComponent.spriteName, monster);
                hero.LoseHp(realDmg);
                hero.PushShowInfo(realDmg.ToString(), Color.red);
            }
            monster.ChangeState(ActorState.eDied, true);
            monster.IsDropSoul = false;
            if (monster.monsterType == MonsterType.eScaryPumpkin)
            {
                SkillFxManager.ShowBoom(owner.transform.localPosition);
            }
            else
            {
                SkillFxManager.ShowNormalMonsterBomb(owner.transform.localPosition);
            }
            monster.Disappear();
            return false;
        }
        return true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.AddBuffState(ActorBuffState.eExplode);
        countDown = (int)affectVal + 1;
        ++explodeCount;
        if (explodeCount > 0)
        {
            // The sound source is created only once and set to pause on game over; later bombs
            // replay it.
            if (audio == null)
            {
                audio = AudioManager.GetInstance().PlayPinPom();
                AudioEffect audioEffect = audio.GetComponent<AudioEffect>();
                audioEffect.pauseWhenGameOver = true;
            }
            else
            {
                audio.Play();
            }
        }
    }

    protected override void UnInit()
    {
        --explodeCount;
        if (explodeCount < 0)
        {
            explodeCount = 0;
        }
        // The count is clamped at 0, and the sound stops once no bomb is left.
        if (explodeCount <= 0 && audio != null)
        {
            audio.Stop();
        }
        base.UnInit();
    }

    public override void OnPetrochemicalDebuffSet()
    {
        if (audio != null)
        {
            audio.Stop();
        }
    }

    public override void Resume()
    {
        base.Resume();
        ++explodeCount;
        audio.Play();
    }

    public override void Suspend()
    {
        base.Suspend();
        audio.Stop();
        --explodeCount;
    }

    public static void Reset()
    {
        if (audio != null)
        {
            audio.Stop();
        }
        explodeCount = 0;
    }
}
