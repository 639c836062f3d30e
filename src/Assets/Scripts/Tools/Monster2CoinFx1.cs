/*
 * At animation end, a living monster target is set to dead, and a treasure box holding coinNum
 * coins is forced at its grid and screen position.
 */
using UnityEngine;

// 宝箱：把怪物变成装有金币的宝箱
public class Monster2CoinFx1 : SpriteAniWorkBase
{
    public int coinNum = 20;

    protected override void EndWork()
    {
        base.EndWork();
        Monster monster = target as Monster;
        if (monster != null && monster.state != ActorState.eDied)
        {
            monster.ChangeState(ActorState.eDied, true);
            MonsterBase.ForceDropTreasureBox(monster.matrixPos, monster.transform.localPosition, coinNum);
        }
        NGUITools.Destroy(gameObject);
    }
}
