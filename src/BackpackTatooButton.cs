/*
 * Entry button that holds a GodBuffAttribute and makes itself the BackpackTatooPanel selection
 * when clicked, whether or not Attr is set.
 */
using UnityEngine;

public class BackpackTatooButton : MonoBehaviour
{
	public UISprite iconSprite;
    public UIButtonColor buttonColor;

    GodBuffAttribute mAttr;

    public GodBuffAttribute Attr
    {
        get { return mAttr; }
        set
        {
            mAttr = value;
        }
    }

    void OnClick()
	{
		BackpackTatooPanel panel = RSKPanel.GetPanel<BackpackTatooPanel>(BackpackInit.tatooPanel);
        panel.Select = this;
	}
}
