// Stand-in for NGUI (Tasharen): tweens, UIPlayTween and sprite animation, run on the engine's simulated time
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    [System.NonSerialized] public GameObject eventReceiver;
    public string callWhenFinished;

    private bool mStarted;
    private float mStartTime;
    private float mDuration;
    private float mAmountPerDelta = 1000f;
    private float mFactor;

    public float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * (mAmountPerDelta < 0f ? -1f : 1f);
            }
            return mAmountPerDelta;
        }
    }

    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    private void Start() { Update(); }

    private void Update()
    {
        // Tween time here is always scaled game time. NGUI's UITweener reads unscaled time when
        // its ignoreTimeScale field is set, which is its default, and this stub has no such field.
        float delta = Time.deltaTime;
        float time = Time.time;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime) return;
        mFactor += amountPerDelta * delta;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
            else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
        }
        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
        else Sample(mFactor, false);
    }

    private void OnDisable() { mStarted = false; }

    /// <summary>
    /// The clamped factor goes to OnUpdate unchanged. NGUI's Sample first shapes it with the
    /// tween's method and animationCurve, so eased tweens run linearly in this stub.
    /// </summary>
    public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
        Update();
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UIRect mRect;

    public float value
    {
        get { return Rect() != null ? mRect.alpha : 1f; }
        set { if (Rect() != null) mRect.alpha = value; }
    }

    private UIRect Rect()
    {
        if (mRect == null) mRect = GetComponent<UIRect>();
        return mRect;
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    private bool mFirstReset;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    // The game's addition: the first time, the path is moved to start where the object stands.
    public void OnFirstReset()
    {
        if (mFirstReset) return;
        mFirstReset = true;
        Vector3 offset = transform.localPosition - from;
        from += offset;
        to += offset;
    }
}

public class UIPlayTween : MonoBehaviour
{
    [System.NonSerialized] public GameObject tweenTarget;
    public int tweenGroup;
    public bool includeChildren;
    public bool resetOnPlay;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        if (!NGUITools.GetActive(go)) return;
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
        foreach (UITweener tw in tweens)
        {
            if (tw.tweenGroup != tweenGroup) continue;
            if (resetOnPlay) tw.tweenFactor = forward ? 0f : 1f;
            tw.Play(forward);
        }
    }
}

// Frames are the atlas's sprites named with the prefix; with no atlas data a run has FallbackFrames frames.
public class UISpriteAnimation : MonoBehaviour
{
    private const int FallbackFrames = 12;

    [SerializeField] protected int mFPS = 30;
    [SerializeField] protected string mPrefix = "";
    [SerializeField] protected bool mLoop = true;

    protected UISprite mSprite;
    protected float mDelta;
    protected int mIndex;
    protected bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

    public string namePrefix
    {
        get { return mPrefix; }
        set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } }
    }

    public bool loop { get { return mLoop; } set { mLoop = value; } }

    public bool isPlaying { get { return mActive; } }

    public UISprite GetSprite()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        return mSprite;
    }

    protected virtual void Start() { RebuildSpriteList(); }

    protected virtual void Update()
    {
        // With no sprite names this stub still counts FallbackFrames frames, so a run that does
        // not loop ends and disables the component. NGUI's UISpriteAnimation does not advance at
        // all with fewer than two names.
        int frames = mSpriteNames.Count > 0 ? mSpriteNames.Count : FallbackFrames;
        if (!mActive || mFPS <= 0) return;
        mDelta += RealTime.deltaTime;
        float rate = 1f / mFPS;
        while (mActive && rate < mDelta)
        {
            mDelta -= rate;
            if (++mIndex >= frames)
            {
                mIndex = 0;
                mActive = mLoop;
            }
            if (mActive && mSpriteNames.Count > 0 && GetSprite() != null) mSprite.spriteName = mSpriteNames[mIndex];
        }
        if (!mActive) enabled = false;
    }

    public void RebuildSpriteList()
    {
        mSpriteNames.Clear();
        UISprite sprite = GetSprite();
        if (sprite == null || sprite.atlas == null) return;
        foreach (UISpriteData sd in sprite.atlas.spriteList)
            if (string.IsNullOrEmpty(mPrefix) || sd.name.StartsWith(mPrefix)) mSpriteNames.Add(sd.name);
        mSpriteNames.Sort();
    }
}
