/*
 * An Actor shown with name, hp label and hp bar children, found by name in Awake. It joins
 * GameData.puppetList in Start and leaves it on death, in CheckDied or in Update. Death also hides
 * the object and calls diedHandler. While alive, Update refreshes the bar and label each frame.
 * AttackStatus adds hit, dodge and block effects when isDisplayHurt is set. GeneratorPuppet
 * instantiates the prefab under battleLayer2.
 */
using System.Collections.Generic;
using UnityEngine;
//傀儡
public class Puppet : Actor
{
    public delegate void DiedHandler();

    public DiedHandler diedHandler;
    public bool isDisplayHurt = true;


    //Component
    protected UILabel hpComponent;
    protected UILabel lvlComponent;
    protected UILabel nameComponent;
    protected UIProgressBar hpBar;

    override protected void Awake()
    {
        base.Awake();

        // Only direct children are scanned, matched by exact object name. A child without a
        // UILabel leaves uiLabel null.
        foreach (Transform child in transform)
        {
            GameObject go = child.gameObject;
            UILabel uiLabel = go.GetComponent<UILabel>();
            if (go.name == "name")
            {
                nameComponent = uiLabel;
            }

            if (go.name == "hp")
            {
                hpComponent = uiLabel;
            }
            if (go.name == "hp_bar")
            {
                hpBar = go.GetComponent<UIProgressBar>();
            }
        }
    }

    protected override void Start()
    {
        base.Start();
        GameData.puppetList.Add(this);
    }


    public override void CheckDied()
    {
        base.CheckDied();
        if (state == ActorState.eDied)
        {
            GameData.puppetList.Remove(this);
            gameObject.SetActive(false);
 


            if (diedHandler != null)
            {
                diedHandler();
            }
        }
    }


    protected override void Update()
    {
        base.Update();

        if (state != ActorState.eDied)
        {

            if (hpBar)
            {
                // Fraction of max hp: 30 of 120 gives 0.25. The 1.0f factor avoids integer
                // division.
                float rate = (1.0f * finalAttr.hp) / maxAttr.hp;
                hpBar.value = rate;
            }

            if (hpComponent)
            {
                // The label text is parsed back to an int, and the label is rewritten only when it
                // differs. int.Parse throws if the label holds non-numeric text.
                int val = int.Parse(hpComponent.text);
                if (val != finalAttr.hp)
                {
                    hpComponent.text = finalAttr.hp.ToString();
                }
            }

        }
        else
        {
            // List.Remove returns false once the puppet is gone, so repeating this on each frame
            // after death changes nothing.
            GameData.puppetList.Remove(this);
        }
    }

    public override void AttackStatus(BeAttackStatusType status, Actor actor, Actor enemy, int dmg, float mgRate, bool needSound, MagicType magicType)
    {
        base.AttackStatus(status, actor, enemy, dmg, mgRate, needSound, magicType);

        // Base status handling always runs; only the effects and sounds below depend on
        // isDisplayHurt. Physical and magical hits share one effect, and other statuses get none
        // here.
        if (!isDisplayHurt)
        {
            return;
        }

        switch (status)
        {

            case BeAttackStatusType.ePhysicalHit:
                SkillFxManager.PuppetBeAttackedFx(transform.localPosition);
                break;
            case BeAttackStatusType.eMagicalHit:
                SkillFxManager.PuppetBeAttackedFx(transform.localPosition);
                break;
            case BeAttackStatusType.eDodge:
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackHeroMiss();
                SkillFxManager.BeMissFx(false, transform.localPosition);
                break;
            case BeAttackStatusType.eBlock:
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();
                SkillFxManager.BeBlockFx(false, transform.localPosition);
                break;
        }
    }

    public override void Reappear()
    {
        // A dead puppet is still marked as appeared but is not shown or added to auto work.
        if (state != ActorState.eDied)
        {            
            if (isDisplayHurt)
            {
                StartCoroutine(PlayInfoShow(false));
            }
            GameData.AddAutoWork(this);
        }
        isAppeared = true;
    }



	public static Puppet GeneratorPuppet(Vector3 pos)
    {
        Object res = Resources.Load(GameData.GetBattlePrefabPath("puppet"), typeof(GameObject));
        GameObject go = Instantiate(res) as GameObject;
        // Returns null when no object comes back. Otherwise the puppet is placed at pos with unit
        // scale and activated before its component is returned.
        if (!go)
        {
            return null;
        }
        go.transform.parent = GameData.GetLayerByName("battleLayer2").transform;
        go.transform.localPosition = pos;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);

        Puppet puppet = go.GetComponent<Puppet>();

        return puppet;
    }
}
