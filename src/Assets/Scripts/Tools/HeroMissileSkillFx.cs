/*
 * The missile's CurveAnimation calls OnMoveToEnd on arrival. That deals magic damage to a living
 * target and sets the flag CheckEnd reports, after which EndWork destroys the object.
 */
using UnityEngine;

// 魔法飞弹：飞到目标后造成魔法伤害
public class HeroMissileSkillFx : FxWorkBase
{
    [HideInInspector]
    public int damage;
    [HideInInspector]
    public MagicType magicType;

    public CurveAnimation curve;

    private bool isEnd;

    void Awake()
    {
        // 曲线动画须在自身上，OnMoveToEnd 才会回调到本组件
        curve = GetComponent<CurveAnimation>();
        if (curve == null)
        {
            // Added at runtime when the object has none of its own.
            curve = gameObject.AddComponent<CurveAnimation>();
        }
    }

    protected override bool CheckEnd()
    {
        return isEnd;
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
    }

    public void OnMoveToEnd()
    {
        if (target != null && target.state != ActorState.eDied)
        {
            target.BeMagicalAttacked(owner, damage, magicType, EquipSlot.eMainHand, false, true);
        }
        isEnd = true;
    }
}
