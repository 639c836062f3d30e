using UnityEngine;

// 恐惧头盔：受惊吓的怪物攻击力减半
public class HelmetFx : FxWorkBase
{
    public float lifeTime = 1f;

    private float mTimeCount;

    protected override void Update()
    {
        mTimeCount += Time.deltaTime;
        base.Update();
    }

    protected override bool CheckEnd()
    {
        return mTimeCount >= lifeTime;
    }

    protected override void EndWork()
    {
        base.EndWork();
        Monster monster = target as Monster;
        if (monster != null && monster.state != ActorState.eDied)
        {
            int dmg = Mathf.FloorToInt(monster.GetDamgeVal() / 2f);
            if (dmg > 0)
            {
                BaseAttribute bAttr = new BaseAttribute();
                bAttr.extAttr.dmgExtra = -1 * dmg;
                monster.AttrMaxEnhance(bAttr, true);
            }
        }
        NGUITools.Destroy(gameObject);
    }
}
