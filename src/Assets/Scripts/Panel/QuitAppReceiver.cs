using UnityEngine;

/// <summary>
/// 退出游戏
/// </summary>
public class QuitAppReceiver : Singleton2Mono<QuitAppReceiver>
{
    private static bool isQuitting = false;

    public void OnApplicationQuit()
    {
        if (!isQuitting)
        {
            isQuitting = true;
            Application.Quit();
        }
    }
}
