using UnityEngine;

/// <summary>
/// 用于需要界面切换需要Disable的Script继承.
/// </summary>
public class UIBase : MonoBehaviour
{
    /// <summary>
    /// any UI fraid GameTime.disable for open the game_eventsheet when Ui show
    /// this variable is false, so at start reset this to true
    /// </summary>
    public static bool isEnable = true;
}
