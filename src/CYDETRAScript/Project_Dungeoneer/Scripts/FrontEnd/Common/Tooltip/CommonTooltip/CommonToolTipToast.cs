/*
 * Shows a text toast and hides its object after delay seconds. Each new Show restarts the timer,
 * so the latest call decides when the toast hides.
 */
using System.Collections;
using UnityEngine;

// TOAST 提示：显示一段文字，delay 秒后隐藏
public class CommonToolTipToast : MonoBehaviour
{
    public UILabel label;

    private Coroutine mHide;

    public void Show(string str, float delay, bool forceCenter)
    {
        gameObject.SetActive(true);
        label.text = str;
        if (forceCenter)
        {
            transform.localPosition = Vector3.zero;
        }
        // Stopping the earlier coroutine keeps an older timer from hiding a newer message too
        // soon.
        if (mHide != null)
        {
            StopCoroutine(mHide);
        }
        mHide = StartCoroutine(HideLater(delay));
    }

    IEnumerator HideLater(float delay)
    {
        yield return new WaitForSeconds(delay);
        mHide = null;
        gameObject.SetActive(false);
    }
}
