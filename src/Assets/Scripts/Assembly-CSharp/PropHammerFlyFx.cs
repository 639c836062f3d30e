/*
 * When its move ends, this gives the HeroStunSkill in root a zero-cost skill lasting
 * attr.effectVal rounds and sets that skill's owner and target. It then plays the prop's sound, if
 * one is set, and marks itself ended so that EndWork destroys the object.
 */
using UnityEngine;

public class PropHammerFlyFx : FxWorkBase
{
    [HideInInspector]
    public HeroStunSkill root;
    [HideInInspector]
    public PropAttribute attr;

    private bool isEnd;
    protected override bool CheckEnd()
    {
        return this.isEnd;
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
    }

    public void OnMoveToEnd()
    {
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        // effectVal is truncated to whole rounds, so 2.7 becomes 2.
        skillAttr.round = (int)attr.effectVal;
        root.isRoot = true;
        root.isSetReleaseState = false;
        root.SetSkillAttr(skillAttr);
        root.SetOwner(Owner);
        root.SetTarget(Target);
        if ((attr != null) && (!string.IsNullOrEmpty(attr.sound)))
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayPropSound(attr.sound, 1, 0);
        }
        this.isEnd = true;
    }
}
