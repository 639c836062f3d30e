/*
 * Converts all of the hero's current magic value into a hidden puppet actor with that many HP.
 * Init builds the puppet, starts a two-second protection effect sequence on the owner, then calls
 * DoWork. DoWork returns false and retires the puppet once it is missing or dead. EndWork retires
 * it and destroys the follow-up effect.
 */
using UnityEngine;
using System.Collections;

public class HeroMagicCallExSkill : SkillBase
{
    protected Actor puppet = null;
    private GameObject fxObj;

    public HeroMagicCallExSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        InitPuppet();

        DoWork();

        return true;
    }

    #region Puppet Methods

    public void InitPuppet()
    {
        // The full magic value becomes puppet HP and is then subtracted. For example, 40 magic
        // gives a 40 HP puppet and leaves 0.
        int puppetHp = MagicBltUI.MagicVal();

        puppet = Puppet.GeneratorPuppet(MaskGrid.Det2Pos(100, 100, 100));
        // A scale of zero keeps the puppet invisible while it still exists as an actor.
        puppet.transform.localScale = Vector3.zero;
        puppet.baseAttr.hp = puppetHp;
        (puppet as Puppet).isDisplayHurt = false;
        puppet.ForceInit();

        MagicBltUI.DecreaseVal(puppetHp);

        owner.StartCoroutine(DelayMethod());
    }

    private IEnumerator DelayMethod()
    {
        SkillFxManager.ShowSoulArmorProtectFx1();
        // Five pulses play 0.4 s apart. The follow-up effect is created after the second wait, 0.8
        // s in, and kept in fxObj so that EndWork can destroy it.
        for (int i = 0; i < 5; i++)
        {
            SkillFxManager.ShowSoulArmorProtectFx2();
            yield return new WaitForSeconds(0.4f);
            //生成技能粒子特效在傀儡位置上，跟随傀儡移动
            if (i == 1)
            {
                fxObj = SkillFxManager.ShowSoulArmorProtectFx3();
            }
        }
    }

    #endregion

    #region 重写父类方法

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            isUsed = true;
        }

        if (puppet == null || puppet.state == ActorState.eDied)
        {
            // Unity's bool conversion treats a destroyed object as false, so a puppet that is
            // already destroyed is left alone.
            if (puppet)
            {
                puppet.gameObject.SetActive(false);
                GameData.puppetList.Remove(puppet);
            }

            return false;
        }

        return true;
    }

    public override void EndWork()
    {
        base.EndWork();
        if (puppet)
        {
            puppet.gameObject.SetActive(false);
            GameData.puppetList.Remove(puppet);

            Object.Destroy(fxObj);
        }
    }

    #endregion
}
