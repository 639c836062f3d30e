/*
 * Show activates this step object and sends its localized detail to the tip, and UnShow hides it.
 * A click sends clickMethodName to the tip as a message.
 */
using UnityEngine;

// 教学步骤：一个子物体，显示时激活并显示它的说明文字（language 的 key）；点击时调用 tip 上它的处理函数（预制体里按钮连的那个）
public class TutorialStep : MonoBehaviour
{
    [HideInInspector]
    public TutorialTip tip;
    public string detail;
    public string clickMethodName;

    public void Show()
    {
        gameObject.SetActive(true);
        tip.ShowDetail(true, Localization.Get(detail));
    }

    public void UnShow()
    {
        gameObject.SetActive(false);
    }

    void OnClick()
    {
        tip.SendMessage(clickMethodName);
    }
}
