using UnityEngine;

// 教学步骤：一个子物体，显示时激活
public class TutorialStep : MonoBehaviour
{
    [HideInInspector]
    public TutorialTip tip;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void UnShow()
    {
        gameObject.SetActive(false);
    }
}
