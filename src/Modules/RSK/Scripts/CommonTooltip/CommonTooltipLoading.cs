/*
 * A loading screen that closes a door-like tween over the screen, switches scenes, then opens it
 * again. Show starts DelayMethod and sets isShowingLoading, which blocks further Show calls until
 * the whole sequence has finished. The coroutine plays the close sound and tween, turns off
 * GoogleIAPManager.Checking, runs the optional before callback, clears all panels and unused
 * assets, loads the level asynchronously, then plays the open sound and tween, hides the
 * background and turns checking back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CommonTooltipLoading : RSKPanel
{
    public UIWidget widget;
    public UISprite bgSprite;
    public bool isShowingLoading = false;

    public UIPlayTween openTween;
    public UIPlayTween closeTween;

    private bool mCloseWallAnimate = true;
    private bool mOpenWallAnimate = true;

    /// <summary>
    /// Activates the panel but hides its background, so it is ready for Show without covering the
    /// screen.
    /// </summary>
    public void Hidden()
    {
        this.gameObject.SetActive(true);
        this.bgSprite.gameObject.SetActive(false);
    }

    public void Show(string levelName, bool closeWallAnimate, bool openWallAnimate, OnChangeSceneBefore before)
    {
        // A second Show while a load is running is ignored, including its level name and callback.
        if (isShowingLoading)
        {
            return;
        }
        isShowingLoading = true;
        bgSprite.gameObject.SetActive(true);
        this.mCloseWallAnimate = closeWallAnimate;
        this.mOpenWallAnimate = openWallAnimate;
        StartCoroutine(DelayMethod(levelName, before));
    }

    /// <summary>
    /// Set by CommonTooltipLoadingDelay; while it stays true after the new level has loaded, the
    /// door stays closed.
    /// </summary>
    public static bool delayDoorOpen = false;
    //=============================================
    private IEnumerator DelayMethod(string levelName, OnChangeSceneBefore before)
    {
        Singleton2Mono<AudioManager>.GetInstance().PlayDoorClose();
        closeTween.Play(true);
        GoogleIAPManager.Checking = false;
        // This one-second wait lets the close tween play before the panels are cleared and the
        // callback runs.
        yield return new WaitForSeconds(1f);
        if (before != null)
        {
            before();
        }
        RSKPanel.ClearAll();
        Resources.UnloadUnusedAssets();
        // The very first entry skips the wait and clears the flag; every later load polls
        // AsyncLoader.isLoaded every 0.2 seconds before switching scenes.
        if (!AsyncLoader.isFirstEnter)
        {
            while (!AsyncLoader.isLoaded)
            {
                yield return new WaitForSeconds(0.2f);
            }
        }
        else
        {
            AsyncLoader.isFirstEnter = false;
        }
        yield return Application.LoadLevelAsync(levelName);
        while (delayDoorOpen)
        {
            yield return 0;
        }
        Singleton2Mono<AudioManager>.GetInstance().PlayDoorOpen();
        openTween.Play(true);
        // Waits one second for the open tween before hiding the background and allowing the next
        // Show.
        yield return new WaitForSeconds(1f);
        bgSprite.gameObject.SetActive(false);
        isShowingLoading = false;
        GoogleIAPManager.Checking = true;
    }
}
