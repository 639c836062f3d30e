/*
 * A one-use sacrifice: the owner loses some HP and gains +0.5 attack rate, shown with a buff icon
 * and a skill sound. CheckIsTrigger refuses once isUsed is set, and Init applies the effect at
 * once through DoWork. EndWork reverses the attack rate, clears the icon and destroys the sound's
 * object.
 */
using UnityEngine;

public class HeroBloodSacrificeSkill : SkillBase
{
    protected int hurtedMonsterCount;
    private AudioSource sound;

    public HeroBloodSacrificeSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        if (isUsed)
        {
            return false;
        }

        return true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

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
            isUsed = true;

            // Called before LoseHp, so whatever GameData records is in place before the HP loss is
            // applied.
            GameData.SetHeroDieBySelf();
            owner.LoseHp(0.07f);

            SetEffect(0.5f);
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSacrifice, 1);

            // The returned source is kept so EndWork can destroy its game object.
            sound = Singleton2Mono<AudioManager>.GetInstance().PlayXXGSkill2Sound();
        }

        return true;
    }

    public override void EndWork()
    {
        if (isUsed)
        {
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSacrifice, 0);
            SetEffect(-0.5f);
            if (sound != null)
            {
                NGUITools.Destroy(sound.gameObject);
            }
        }
    }

    protected void SetEffect(float rate)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = rate;
        target.AttrMaxEnhance(attr, true);
    }
}
