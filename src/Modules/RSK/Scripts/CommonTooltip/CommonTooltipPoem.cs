/*
 * A poem screen that types localized lines into a series of labels one character at a time and
 * then scrolls down. Begin puts the scroll bar at the top, loads the texts cm_poem_detail_1 to
 * cm_poem_detail_N (one per label) and starts TypeWords. The coroutine waits preDelay, reveals one
 * more character each time the collected time reaches wordTypeSpeed, and moves to the next label
 * once a line is complete; then it waits afterDelay and raises the scroll bar by scrollSpeed per
 * second until it reaches 1. The close button or joystick A shows the game over screen and hides
 * the poem, while the mask and escape do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonTooltipPoem : CommonTooltipPanelBase
{
    /// <summary>
    /// Scroll bar units per second: 0.05 needs 20 seconds to go from 0 to 1.
    /// </summary>
    public float scrollSpeed = 0.05f;
    public float preDelay = 2f;
    /// <summary>
    /// Seconds per character: a 20-character line takes at least 3 seconds, since at most one
    /// character appears per frame.
    /// </summary>
    public float wordTypeSpeed = 0.15f;
    public float afterDelay = 2f;
    public UIScrollView scroll;
    public UILabel[] labels;

    private string[] mStartWords;
    private int[] mWordsIndex;
    private float mTypeWordsTempTime;
    private int mLabelIndex;

    protected override void Begin()
    {
        base.Begin();
        scroll.verticalScrollBar.value = 0;
        mTypeWordsTempTime = 0;
        mLabelIndex = 0;
        mStartWords = new string[labels.Length];
        mWordsIndex = new int[labels.Length];
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].text = string.Empty;
            mStartWords[i] = Localization.Get("cm_poem_detail_" + (i+1));
            mWordsIndex[i] = 0;
        }
        StartCoroutine(TypeWords());
    }

    private IEnumerator TypeWords()
    {
        yield return new WaitForSeconds(preDelay);
        while (mLabelIndex < labels.Length)
        {
            mTypeWordsTempTime += Time.deltaTime;
            // Leftover time is dropped when the counter is reset to 0, so slow frames never reveal
            // several characters at once.
            if (mTypeWordsTempTime >= wordTypeSpeed)
            {
                mTypeWordsTempTime = 0f;
                mWordsIndex[mLabelIndex]++;
                // The clamp keeps Substring within the text, so an empty line finishes on its
                // first tick.
                mWordsIndex[mLabelIndex] = Mathf.Clamp(mWordsIndex[mLabelIndex], 0, mStartWords[mLabelIndex].Length);
                labels[mLabelIndex].text = mStartWords[mLabelIndex].Substring(0, mWordsIndex[mLabelIndex]);
                if (mWordsIndex[mLabelIndex] >= mStartWords[mLabelIndex].Length)
                {
                    mLabelIndex++;
                }
            }
            yield return 0;
        }
        yield return new WaitForSeconds(afterDelay);
        while (scroll.verticalScrollBar.value < 1f)
        {
            var moveDelat = scrollSpeed * Time.deltaTime;
            scroll.verticalScrollBar.value += moveDelat;
            yield return 0;
        }
    }

    public void OnCloseClick()
    {
        CommonTooltip.Instance.ShowGameOver(true, true);
        CommonTooltip.Instance.ShowPoem(false);
    }

    public override void OnBgMaskClick()
    {
    }

    /// <summary>
    /// Empty, so the base B-button handling is not used here and escape never closes the poem.
    /// </summary>
    public override void OnEscapeClick()
    {
    }

	/// <summary>
	/// Only A is handled, and it acts like the close button.
	/// </summary>
	protected override bool DoCommonTooltipStickInput()
	{
		if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0)
		{
			OnCloseClick();
			return true;
		}
		return false;
	}
}
