using UnityEngine;

// 游戏结束时的镜头特效挂点（仅表现，无游戏逻辑）
public class GameOverCameraFx : MonoBehaviour
{
}
