/*
 * Plays one frame sequence at a time by naming the sprite prefix plus frame number. Update
 * advances the frames at framesPerSecond and stops on the last frame unless looping. Reset stops
 * playback and shows frame 0 of sheet 0.
 */
using UnityEngine;

// 多序列帧动画：每个序列（sheet）是一组 前缀+序号 的精灵，可按序号或随机播放
public class MutiSpriteAnimation : MonoBehaviour
{
    public string[] sheetPrefixes = new string[0];
    public int[] sheetFrames = new int[0];
    public int framesPerSecond = 12;
    public UISprite sprite;

    private int mSheet;
    private int mFrame;
    private float mDelta;
    private bool mLoop;
    private bool mActive;

    public bool isPlaying { get { return mActive; } }

    public void PlayAtSheetIndex(int index, bool loop = false)
    {
        // An out-of-range index is ignored and leaves any current playback running.
        if (index < 0 || index >= sheetPrefixes.Length)
        {
            return;
        }
        mSheet = index;
        mLoop = loop;
        mFrame = 0;
        mDelta = 0f;
        mActive = true;
        enabled = true;
        SetFrame();
    }

    public void PlayRandom()
    {
        // With no sheets, Range(0, 0) returns 0, which PlayAtSheetIndex rejects.
        PlayAtSheetIndex(Random.Range(0, sheetPrefixes.Length), true);
    }

    public void Reset()
    {
        mActive = false;
        mSheet = 0;
        mFrame = 0;
        SetFrame();
    }

    void Update()
    {
        if (!mActive || framesPerSecond <= 0)
        {
            return;
        }
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        // The loop catches up on lag. At 12 fps the step is about 0.083 s, so a 0.2 s frame
        // advances two frames and keeps about 0.033 s.
        while (mDelta >= rate && mActive)
        {
            mDelta -= rate;
            if (mFrame + 1 < FrameCount())
            {
                mFrame++;
            }
            else if (mLoop)
            {
                mFrame = 0;
            }
            else
            {
                mActive = false;
            }
        }
        SetFrame();
    }

    int FrameCount()
    {
        // A missing entry or a count below 2 means one frame, for example when sheetFrames is
        // shorter than sheetPrefixes.
        return mSheet < sheetFrames.Length && sheetFrames[mSheet] > 1 ? sheetFrames[mSheet] : 1;
    }

    void SetFrame()
    {
        if (sprite == null)
        {
            sprite = GetComponent<UISprite>();
        }
        if (sprite != null && mSheet < sheetPrefixes.Length)
        {
            sprite.spriteName = sheetPrefixes[mSheet] + mFrame;
        }
    }
}
