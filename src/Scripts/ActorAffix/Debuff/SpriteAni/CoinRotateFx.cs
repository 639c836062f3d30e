/*
 * Animates a spinning coin from atlas sprites whose names start with mPrefix, played in sorted
 * name order. The frame rate changes each second from frameRates, and the coin is told to stop
 * once those entries run out. It then spins to the end of the current cycle and settles on one
 * face. That face comes from the random isDead choice, and after stopMethodDelay the object is
 * destroyed, the matching outcome is shown and stopGameObj is told the result.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class CoinRotateFx : MonoBehaviour
{
    public int mFPS = 30;

    public string mPrefix = string.Empty;

    public bool mLoop = true;

    UISprite mSprite;
    float mDelta = 0f;
    int mIndex = 0;
    bool mActive = true;
    List<string> mSpriteNames = new List<string>();

    /// <summary>
    /// Entry n sets the frames per second for whole second n after Start. Example: {30, 20, 10}
    /// gives 30 fps for the first second, 20 for the second and 10 for the third. At three seconds
    /// Stop is called.
    /// </summary>
    public int[] frameRates;

    public GameObject stopGameObj;
    public float stopMethodDelay = 3.0f;
    public string stopMethodName = "OnCoinRotateEnd";
    /// <summary>
    /// -1 means keep spinning. After stopping it holds the frame index the coin must end on.
    /// </summary>
    int stopAtIndex = -1;
    /// <summary>
    /// Re-rolled 50/50 in Start. It picks the stop frame, the outcome shown in StopEndMethod and
    /// the value sent to stopGameObj.
    /// </summary>
    public bool isDead = true;

    float time = 0.0f;
    bool stopped = false;

    public int frames { get { return mSpriteNames.Count; } }

    public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

    public string namePrefix
    {
        get
        {
            return mPrefix;
        }
        set
        {
            if (mPrefix != value)
            {
                mPrefix = value;
                RebuildSpriteList();
            }
        }
    }

    public bool loop { get { return mLoop; } set { mLoop = value; } }

    public bool isPlaying { get { return mActive; } }

    void Start()
    {
        isDead = Random.Range(0.0f, 1.0f) <= 0.5f ? true : false;
        RebuildSpriteList();
    }

    void Update()
    {
        time += Time.deltaTime;
        // Truncating elapsed time gives the whole second, used as the frameRates index. For
        // example, 1.7 seconds reads frameRates[1].
        int timeKey = (int)time;
        if (timeKey >= frameRates.Length)
        {
            Stop();
        }
        else
        {
            framesPerSecond = frameRates[timeKey];
        }

        if (
            mActive
            && mSpriteNames.Count > 1
            && Application.isPlaying
            && mFPS > 0)
        {
            // Once stopAtIndex is set, frames advance only until mIndex reaches it, so the coin
            // freezes on that frame and the end branch below fires once.
            if (stopAtIndex < 0 
                || (stopAtIndex >= 0 && mIndex < stopAtIndex))
            {
                mDelta += RealTime.deltaTime;
                float rate = 1f / mFPS;

                if (rate < mDelta)
                {
                    // Subtracting one frame's time rather than zeroing keeps leftover time. At
                    // most one frame advances per Update.
                    mDelta = (rate > 0f) ? mDelta - rate : 0f;

                    if (++mIndex >= mSpriteNames.Count)
                    {
                        mIndex = 0;
                        mActive = loop;

                        // The stop frame is chosen only when a full cycle wraps back to frame 0,
                        // so a stop requested mid-cycle lets the current spin finish first.
                        if (stopped)
                        {
                            //停止在指定位置
                            if (isDead)
                            {
                                stopAtIndex = 7;
                            }
                            else
                            {
                                stopAtIndex = 0;
                            }
                        }
                    }

     

                    if (mActive)
                    {
                        // With stopAtIndex 0 this matches right on the wrap. With 7 it matches
                        // after seven more frames. Either way the freeze above keeps StopEndMethod
                        // from starting twice.
                        if (stopped && mIndex == stopAtIndex)
                        {
                            SkillFxManager.ShowLuckyCoinRotateBackgound();

                            StartCoroutine(StopEndMethod());
                        }

                        mSprite.spriteName = mSpriteNames[mIndex];
                        mSprite.MakePixelPerfect(false);
                    }
                }
            }
        }
    }

    void RebuildSpriteList()
    {
        if (mSprite == null)
            mSprite = GetComponent<UISprite>();

        mSpriteNames.Clear();

        if (mSprite != null && mSprite.atlas != null)
        {
            List<UISpriteData> sprites = mSprite.atlas.spriteList;

            for (int i = 0, imax = sprites.Count; i < imax; ++i)
            {
                UISpriteData sp = sprites[i];

                if (string.IsNullOrEmpty(mPrefix) || sp.name.StartsWith(mPrefix))
                    mSpriteNames.Add(sp.name);
            }

            // Frame order is plain string order of the names. For example, "c10" sorts before
            // "c2", so numbered names need equal-width numbers to play in sequence.
            mSpriteNames.Sort();
        }
    }

    public void Reset()
    {
        // Only the playing flag and frame are reset. Elapsed time, stopped and stopAtIndex keep
        // their values.
        mActive = true;
        mIndex = 0;

        if (mSprite != null && mSpriteNames.Count > 0)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
            mSprite.MakePixelPerfect(false);
        }
    }

    void Stop()
    {
        stopped = true;
    }

    /// <summary>
    /// After stopMethodDelay the coin is removed. Landing not dead shows the hero heal and unlocks
    /// achievement eACH60; landing dead shows the light punishment. Then stopGameObj, if set, gets
    /// stopMethodName with isDead, and the missing receiver is tolerated.
    /// </summary>
    IEnumerator StopEndMethod()
    {
        yield return new WaitForSeconds(stopMethodDelay);
        NGUITools.Destroy(gameObject);

        if (!isDead)
        {
            SkillFxManager.ShowHeroHeal();
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH60);
        }
        else
        {
            SkillFxManager.ShowLightPunish();
        }
        
        if (stopGameObj != null)
        {
            stopGameObj.SendMessage(stopMethodName, isDead, SendMessageOptions.DontRequireReceiver);
        }
    }
}
