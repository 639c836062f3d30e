using UnityEngine;

// 闪电波：从 StartPos 到 EndPos 的光波，播完（lifeTime 后）销毁
public class LightingWaveFx : MonsterBeAttackFxBase
{
}
