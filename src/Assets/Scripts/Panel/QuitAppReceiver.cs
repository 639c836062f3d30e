using UnityEngine;

/// <summary>
/// 退出游戏: a run in progress is stashed and saved first (GameData.ForceQuitWork)
/// </summary>
public class QuitAppReceiver : Singleton2Mono<QuitAppReceiver>
{
    private static bool isQuitting = false;

    public void OnApplicationQuit()
    {
        if (!isQuitting)
        {
            isQuitting = true;
            if (Hero.GetCurHero() != null)
            {
                GameData.ForceQuitWork();
            }
            Application.Quit();
        }
    }
}
