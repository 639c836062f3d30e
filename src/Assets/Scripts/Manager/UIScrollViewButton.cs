/*
 * Moves a scroll view by deltaAmount per click: it reads the scrollbar values, shifts one axis in
 * the direction set by type, clamps both to 0–1 and applies them. Start looks up a parent view if
 * none is assigned.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a button will let you move the specified scroll view.
/// </summary>

public class UIScrollViewButton : MonoBehaviour
{
	public UIScrollView scrollView;
	
	public UIScrollViewButtonType type = UIScrollViewButtonType.eDown;
	
	public float deltaAmount = 0.1f;
	
	// Use this for initialization
	void Start () 
	{
		if (scrollView == null)
		{
			scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		}	
	}
	
	public void OnClick()
	{
		if (scrollView != null)
		{
			if (scrollView.shouldMoveHorizontally || scrollView.shouldMoveVertically)
			{
				// A missing scrollbar reads as 0; for example, vertical 0.95 plus 0.1 clamps to 1.
				float horizontalV = (scrollView.horizontalScrollBar != null) ? scrollView.horizontalScrollBar.value : 0;
				float verticalV = (scrollView.verticalScrollBar != null) ? scrollView.verticalScrollBar.value : 0;
				
				switch(type)
				{
					case (UIScrollViewButtonType.eDown):
						verticalV += deltaAmount;
						break;
					case (UIScrollViewButtonType.eUp):
						verticalV -= deltaAmount;
						break;
					case (UIScrollViewButtonType.eLeft):
						horizontalV -= deltaAmount;
						break;
					case (UIScrollViewButtonType.eRight):
						horizontalV += deltaAmount;
						break;
				}
				
				scrollView.SetDragAmount(Mathf.Clamp01 (horizontalV), Mathf.Clamp01 (verticalV), false);
				scrollView.UpdateScrollbars(true);
			}
		}
	}
}
