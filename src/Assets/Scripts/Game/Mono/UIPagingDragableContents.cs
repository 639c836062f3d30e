/*
 * Paging item in a scroll view, linked to a previous and a next item. ScrollTo springs the panel
 * toward the negated position with strength 8. OnPress toggles isTouching on each press or release
 * event. It does this only while the component is enabled, its object is active, a panel is set
 * and touchEnable is true.
 */
using UnityEngine;

public class UIPagingDragableContents : MonoBehaviour
{
    public UIScrollView draggablePanel;

    public UIPagingDragableContents preItem;

    public UIPagingDragableContents nextItem;

    public bool touchEnable = true;

    private bool isTouching;

    private void ScrollTo(Vector3 position)
    {
        Debug.Log("scroll begin");
        SpringPanel.Begin(draggablePanel.gameObject, -position, 8);
    }

    private void OnDrag(Vector2 delta)
    {
    }

    private void OnPress(bool pressed)
    {
        if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null && touchEnable)
        {
            Debug.Log("on press");
            if (!isTouching)
            {
                isTouching = true;
            }
            else
            {
                isTouching = false;
            }
        }
    }
}
